using Microsoft.Xna.Framework;

namespace Terraria
{
	public partial class Main : Game
	{
		public void DrawPlayer(Player drawPlayer, Vector2 Position, float rotation, Vector2 rotationOrigin, float shadow = 0f)
		{
		}
	}
}
