namespace Terraria.IO
{
	/// <summary>
	/// What the menu shows of a saved world.
	/// </summary>
	public class WorldFileData
	{
		public string Name;
		public bool IsCloudSave;
		public bool IsExpertMode;
	}
}
