using Microsoft.Xna.Framework;

namespace Terraria.UI
{
	/// <summary>
	/// The character list of mode 888: play or delete a saved character, make a new one, or go back.
	/// </summary>
	public class CharacterSelectMenu : UIListState
	{
		protected override int Count => Main.PlayerList.Count;

		protected override string Label(int index, out Color color)
		{
			Player player = Main.PlayerList[index].Player;
			color = player.difficulty == 2 ? Main.hcColor : player.difficulty == 1 ? Main.mcColor : Color.White;
			return player.name + "  (" + player.race.Name + ", " + Lang.menu[26 - player.difficulty] + ")";
		}

		protected override void Play(int index)
		{
			Player player = Main.PlayerList[index].Player;
			player.whoAmI = Main.myPlayer;
			Main.player[Main.myPlayer] = player;
			// Joining asks for the server next; single player and hosting choose a world.
			Main.menuMode = Main.menuMultiplayer && !Main.menuServer ? 13 : 6;
		}

		protected override void Delete(int index)
		{
			Main.selectedPlayer = index;
			Main.menuMode = 5;
		}

		protected override void New()
		{
			Main.PendingPlayer = new Player();
			Main.menuMode = 2;
		}

		protected override void Back() => Main.menuMode = 0;
	}
}
