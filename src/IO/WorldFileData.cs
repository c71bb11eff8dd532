namespace Terraria.IO
{
	/// <summary>
	/// One world as the menu knows it: its name, its file, its difficulty and its size. The world list
	/// reads it from each file's header, without the tiles.
	/// </summary>
	public class WorldFileData
	{
		public string Name;
		public string Path;
		public bool IsExpertMode;
		public bool IsMasterMode;
		public bool IsCloudSave;
		public int WorldSizeX;
		public int WorldSizeY;
	}
}
