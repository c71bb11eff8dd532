using System.IO;

namespace Terraria.Utilities
{
	/// <summary>
	/// File operations on local files; cloud files need the social platform, which is absent.
	/// </summary>
	public static class FileUtilities
	{
		public static bool Exists(string path, bool cloud)
		{
			return !cloud && File.Exists(path);
		}

		public static void Move(string source, string destination, bool cloud, bool overwrite = true)
		{
			if (!cloud)
			{
				File.Move(source, destination, overwrite);
			}
		}
	}
}
