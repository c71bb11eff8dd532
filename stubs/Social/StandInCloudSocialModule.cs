// Stand-in for the social platform's cloud storage: a folder under the save folder.
using System.IO;

namespace Terraria.Social.StandIn
{
	/// <summary>
	/// Cloud saves are plain files in SavePath's Cloud folder, and new worlds go there.
	/// </summary>
	public class StandInCloudSocialModule : CloudSocialModule
	{
		public StandInCloudSocialModule()
		{
			this.EnabledByDefault = true;
		}

		public override string Folder
		{
			get
			{
				return Path.Combine(Main.SavePath, "Cloud");
			}
		}
	}
}
