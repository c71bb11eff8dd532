using Microsoft.Xna.Framework.Graphics;

namespace NTModded
{
	/// <summary>
	/// One of the mod's sprites (a race part or a shield), laid out like the player sheets.
	/// </summary>
	public class ModSprite
	{
		public Texture2D Texture;

		public ModSprite(Texture2D texture)
		{
			this.Texture = texture;
		}

		// The code reads the sprite both ways; both give the same texture.
		public Texture2D GetTexture
		{
			get
			{
				return this.Texture;
			}
		}

		public Texture2D GetSprite()
		{
			return this.Texture;
		}
	}
}
