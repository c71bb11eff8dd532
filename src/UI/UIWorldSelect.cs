using Microsoft.Xna.Framework;
using Terraria.IO;

namespace Terraria.UI
{
	/// <summary>
	/// The world list of mode 888 (mode 6 hands over to it): play or delete a saved world, make a new
	/// one, or go back to the characters.
	/// </summary>
	public class UIWorldSelect : UIListState
	{
		protected override int Count => Main.WorldList.Count;

		protected override string Label(int index, out Color color)
		{
			WorldFileData data = Main.WorldList[index];
			// Master worlds are expert worlds too; both take the hardest colour, as the world list of mode 8 does.
			color = data.IsExpertMode ? Main.hcColor : Color.White;
			return data.Name + "  (" + (data.IsMasterMode ? "Master" : data.IsExpertMode ? "Expert" : "Normal") + ")";
		}

		// Single player enters the world; hosting first asks for the server's options or its password.
		protected override void Play(int index)
		{
			WorldFileData data = Main.WorldList[index];
			Main.ActiveWorldFileData = data;
			Main.worldPathName = data.Path;
			if (!Main.menuServer)
			{
				Main.menuMode = 10;
				WorldGen.playWorld();
			}
			else if (Terraria.Social.SocialAPI.Network != null)
			{
				Main.menuMode = 889;
			}
			else
			{
				// As the host options screen does before mode 30: an empty password that is asked for.
				Main.clrInput();
				Netplay.ServerPassword = "";
				Main.autoPass = false;
				Main.menuMode = 30;
			}
		}

		protected override void Delete(int index)
		{
			Main.selectedWorld = index;
			Main.menuMode = 9;
		}

		// The name screen shows newWorldName as it stands, so a new world starts unnamed.
		protected override void New()
		{
			Main.newWorldName = "";
			Main.menuMode = 29;
		}

		protected override void Back() => Main.menuMode = 1;
	}
}
