using Microsoft.Xna.Framework.Graphics;

namespace NTModded
{
	/// <summary>
	/// Swaps a character's textures for those of its skin.
	/// </summary>
	public static class Skins
	{
		// The texture to draw: the skin's own for that id, else the original. Its result is drawn unchecked, so
		// a null (hiding) entry gives the original.
		public static Texture2D TrySwappingTextures(CharacterSkin skin, int skinIndex, Texture2D original)
		{
			Texture2D texture = original;
			if (TrySwappingTextures(skin, skinIndex, ref texture) && texture != null)
			{
				return texture;
			}
			return original;
		}

		// True when the skin has that id: texture becomes the skin's, which may be null to hide the part.
		public static bool TrySwappingTextures(CharacterSkin skin, int skinIndex, ref Texture2D texture)
		{
			Texture2D replacement;
			if (skin == null || !skin.Textures.TryGetValue(skinIndex, out replacement))
			{
				return false;
			}
			texture = replacement;
			return true;
		}
	}
}
