/*
 * Drives the character menus through TestGame's frames and clicks. The first test goes from the
 * character list into creation (mode 2) and then naming (mode 3); it checks that an empty name is
 * refused, then saves a character and reads it back from its file. The second test plays a saved
 * character alone and in multiplayer, then deletes it. Each test finishes by putting Main.menuMode
 * and the player state it changed back to defaults for the tests that follow.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Terraria.IO;
using Xunit;
using static Terraria.Tests.TestGame;

namespace Terraria.Tests
{
	public class CharacterTests
	{
		private static TestGame game;

		[Fact]
		public void Creation_SavesTheCharacterAndLoadsItBack_EmptyNameCannotBeAccepted()
		{
			game = Start("character-tests");
			Main.menuMode = 1;
			game.Frame();
			ClickAt(0, 520);
			Assert.Equal(2, Main.menuMode);
			Player pending = Main.PendingPlayer;
			// The race item sits left of the rows; cat (3) has tails to choose from.
			for (int i = 0; i < 3; i++)
			{
				ClickAt(-240, 230);
			}
			// The two clicks on the row below the race item step RaceTail to 2, which the next
			// assertion expects.
			ClickAt(-240, 268);
			ClickAt(-240, 268);
			Assert.Equal(3, pending.race.ID);
			Assert.Equal(2, pending.RaceTail);

			Click(0);
			Click(0);
			// The hue, saturation and lightness bars are set directly, and two frames run before
			// Click(2) accepts, so hairColor must equal hslToRgb(0.3, 0.8, 0.5).
			Main.hBar = 0.3f;
			Main.sBar = 0.8f;
			Main.lBar = 0.5f;
			game.Frame();
			game.Frame();
			Click(2);
			Assert.Equal(1, pending.hair);
			Assert.Equal(Main.hslToRgb(0.3f, 0.8f, 0.5f), pending.hairColor);
			// The sliders start at the colour being edited and leave it as it was.
			Color eyes = pending.eyeColor;
			game.Frame();
			Click(1);
			game.Frame();
			game.Frame();
			Click(2);
			Assert.Equal(eyes, pending.eyeColor);
			Click(5);
			Click(3);
			Assert.Equal(2, pending.difficulty);

			Click(6);
			Assert.Equal(3, Main.menuMode);
			ClickAt(0, 450);
			// With the name still empty, the accept spot selects nothing (-1) and Enter keeps mode
			// 3, so no character is made.
			Assert.Equal(-1, Main.selectedMenu);
			Main.inputTextEnter = true;
			game.Frame();
			Main.inputTextEnter = false;
			Assert.Equal(3, Main.menuMode);
			// The trailing space is set on purpose: the loaded name "Ann" shows it is trimmed
			// before saving.
			pending.name = "Ann ";
			ClickAt(0, 450);
			Assert.Equal(1, Main.menuMode);

			PlayerFileData data = Assert.Single(Main.PlayerList);
			Assert.StartsWith(Path.Combine(Main.SavePath, "Players"), data.Path);
			Assert.True(File.Exists(data.Path));
			Player loaded = data.Player;
			Assert.Equal("Ann", loaded.name);
			// The expected 2, 3, 2, 1 are the difficulty, race, tail and hair chosen above.
			Assert.Equal(new object[] { 2, 3, 2, 1, pending.skinVariant }, new object[] { (int)loaded.difficulty, loaded.race.ID, loaded.RaceTail, loaded.hair, loaded.skinVariant });
			Assert.Equal(new[] { pending.hairColor, pending.eyeColor, pending.skinColor, pending.shirtColor, pending.underShirtColor, pending.pantsColor, pending.shoeColor }, new[] { loaded.hairColor, loaded.eyeColor, loaded.skinColor, loaded.shirtColor, loaded.underShirtColor, loaded.pantsColor, loaded.shoeColor });
			Main.menuMode = 0;
			Main.PendingPlayer = new Player();
		}

		[Fact]
		public void List_PlaysOrDeletesACharacter()
		{
			game = Start("character-tests");
			// Playing puts the chosen character into Main.player[Main.myPlayer], so the old slot
			// is kept and put back at the end.
			Player slot = Main.player[Main.myPlayer];
			Player bo = new Player();
			bo.name = "Bo";
			PlayerFileData.CreateAndSave(bo);
			Main.LoadPlayers();
			Main.menuMode = 1;
			game.Frame();
			// Play: single player goes on to the world list (mode 6 hands over to it), joining chooses a server.
			ClickAt(190, 240);
			Assert.Same(game._worldSelectMenu, Main.MenuUI.CurrentState);
			Assert.Equal("Bo", Main.player[Main.myPlayer].name);
			Main.menuMultiplayer = true;
			Main.menuMode = 1;
			game.Frame();
			ClickAt(190, 240);
			Assert.Equal(13, Main.menuMode);
			Main.menuMultiplayer = false;

			Main.menuMode = 1;
			game.Frame();
			string path = Main.PlayerList[0].Path;
			// The spot right of Play opens the delete confirmation (mode 5); confirming removes
			// both the file and the list entry.
			ClickAt(290, 240);
			Assert.Equal(5, Main.menuMode);
			Click(1);
			Assert.Equal(1, Main.menuMode);
			Assert.False(File.Exists(path));
			Assert.Empty(Main.PlayerList);
			Main.player[Main.myPlayer] = slot;
			Main.menuMode = 0;
		}
	}
}
