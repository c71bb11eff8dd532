using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria.UI
{
	/// <summary>
	/// Hosts the current UI state: Main.Update updates it, DrawMenu draws it inside its own batch.
	/// </summary>
	public class UserInterface
	{
		public UIState CurrentState;

		public void SetState(UIState state)
		{
			this.CurrentState = state;
		}

		public void Update(GameTime time)
		{
			if (this.CurrentState != null)
			{
				this.CurrentState.Update(time);
			}
		}

		public void Draw(SpriteBatch spriteBatch, GameTime time)
		{
			if (this.CurrentState != null)
			{
				this.CurrentState.Draw(spriteBatch);
			}
		}
	}
}
