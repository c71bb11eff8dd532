// Stand-in for the hair dye shaders: every dye applies the plain sprite pass.
using Terraria.DataStructures;

namespace Terraria.Graphics.Shaders
{
	/// <summary>
	/// The hair dye shaders, by hair dye id.
	/// </summary>
	public class HairShaderDataSet
	{
		// Dye 0 must leave the plain pass active; with no dye art every id does.
		public void Apply(short shaderId, Player player, DrawData? drawData = null)
		{
			Main.pixelShader.CurrentTechnique.Passes[0].Apply();
		}
	}
}
