using System.IO;

namespace Terraria.Utilities
{
	/// <summary>
	/// File operations for save files kept locally or in the cloud.
	/// </summary>
	public static class FileUtilities
	{
		// Cloud saves are plain files in the cloud's folder (SocialAPI.Cloud.Folder, under Main.SavePath),
		// so both kinds of path take the same route.
		public static bool Exists(string path, bool cloud)
		{
			return File.Exists(path);
		}

		public static void Move(string source, string destination, bool cloud, bool overwrite = true)
		{
			File.Move(source, destination, overwrite);
		}
	}
}
