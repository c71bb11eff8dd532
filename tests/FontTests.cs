using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Terraria.Tests
{
	public class FontTests
	{
		// A character missing from a font makes MeasureString throw, which would stop the menu's frame.
		[Fact]
		public void Fonts_HoldEveryCharacterTheMenuDraws()
		{
			int lang = Lang.lang;
			string[] menu = (string[])Lang.menu.Clone();
			string[] inter = (string[])Lang.inter.Clone();
			Main game = TestGame.Get();
			SpriteFont[] fonts = { game.Content.Load<SpriteFont>("Fonts/DeathText"), game.Content.Load<SpriteFont>("Fonts/MouseText") };
			// The menu's own literals beyond ASCII: the language rows and headers, the paging arrows, the footer.
			List<string> texts = new List<string> { "▲", "▼", "Wählen Sie die Sprache", "Sélectionnez la langue", "Française", "Español", "©" };
			for (int i = 1; i <= 5; i++)
			{
				Lang.lang = i;
				Lang.setLang(false);
				texts.AddRange(Lang.menu.Concat(Lang.inter).Where(s => s != null));
			}
			foreach (SpriteFont font in fonts)
			{
				foreach (string text in texts)
				{
					Assert.True(font.MeasureString(text).X > 0f, text);
				}
			}
			Lang.lang = lang;
			Lang.menu = menu;
			Lang.inter = inter;
		}
	}
}
