using Microsoft.Xna.Framework;

namespace NTModded
{
	/// <summary>
	/// The mod's effects drawn around one player after its sprite.
	/// </summary>
	public class PlayerEffect
	{
		// No effect exists in this program, so there is nothing to draw.
		public void Draw(Vector2 center)
		{
		}
	}
}
