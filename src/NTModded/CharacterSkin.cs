using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace NTModded
{
	/// <summary>
	/// A skin: textures that replace a character's own, by skin id (player sheets v*15+n, hair 120+, alt hair 254+,
	/// race back part 388, ears 389, tail 390, arms 391+, body 586+, head 781+, legs 975+, female body 1169+).
	/// </summary>
	public class CharacterSkin
	{
		// A null texture hides that race part (ids 388 to 390).
		public Dictionary<int, Texture2D> Textures = new Dictionary<int, Texture2D>();
	}
}
