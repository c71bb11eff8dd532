using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Terraria.DataStructures
{
	/// <summary>
	/// One queued sprite layer: everything a SpriteBatch.Draw takes, plus the dye shader it is drawn with.
	/// A struct: DrawPlayer edits copies and stores them back.
	/// </summary>
	public struct DrawData
	{
		public Texture2D texture;
		public Vector2 position;
		// Null: the whole texture.
		public Rectangle? sourceRect;
		public Color color;
		public float rotation;
		public Vector2 origin;
		public float scale;
		public SpriteEffects effect;
		// 0 or more: an armor dye id; below 0: minus a hair dye id.
		public int shader;
		public bool ignorePlayerRotation;

		public DrawData(Texture2D texture, Vector2 position, Rectangle? sourceRect, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effect, int inactiveLayerDepth)
		{
			this.texture = texture;
			this.position = position;
			this.sourceRect = sourceRect;
			this.color = color;
			this.rotation = rotation;
			this.origin = origin;
			this.scale = scale;
			this.effect = effect;
			this.shader = 0;
			this.ignorePlayerRotation = false;
		}

		public DrawData(Texture2D texture, Vector2 position, Rectangle? sourceRect, Color color) : this(texture, position, sourceRect, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0)
		{
		}

		public void Draw(SpriteBatch sb)
		{
			sb.Draw(this.texture, this.position, this.sourceRect, this.color, this.rotation, this.origin, this.scale, this.effect, 0f);
		}
	}
}
