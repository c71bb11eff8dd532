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

		// A file in the folder named after the save, each character a file name cannot hold made '_';
		// two saves may share a name, so a taken path gets a number (Name2, Name3 ...).
		public static string GetFreePath(string folder, string name, string extension)
		{
			string stem = Path.Combine(folder, string.Join("_", name.Split(Path.GetInvalidFileNameChars())));
			string path = stem + extension;
			for (int i = 2; File.Exists(path); i++)
			{
				path = stem + i + extension;
			}
			return path;
		}

		public static void Move(string source, string destination, bool cloud, bool overwrite = true)
		{
			File.Move(source, destination, overwrite);
		}
	}
}
