using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria.UI
{
	/// <summary>
	/// A screen the menu hands over to (mode 888). The plain state shows nothing and takes no input.
	/// </summary>
	public class UIState
	{
		public virtual void Update(GameTime gameTime)
		{
		}

		public virtual void Draw(SpriteBatch spriteBatch)
		{
		}
	}
}
