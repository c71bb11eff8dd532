namespace Terraria.IO
{
	/// <summary>
	/// World files. Writing them belongs to the worlds issue; until then only the metadata is made.
	/// </summary>
	public class WorldFile
	{
		public static WorldFileData CreateMetadata(string name, bool cloudSave, bool isExpertMode)
		{
			WorldFileData data = new WorldFileData();
			data.Name = name;
			data.IsCloudSave = cloudSave;
			data.IsExpertMode = isExpertMode;
			return data;
		}
	}
}
