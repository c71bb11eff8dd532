// Stand-in for the armor dye shaders: every dye applies the plain sprite pass.
using Terraria.DataStructures;

namespace Terraria.Graphics.Shaders
{
	/// <summary>
	/// The armor dye shaders, by dye id.
	/// </summary>
	public class ArmorShaderDataSet
	{
		// Dye 0 must leave the plain pass active; with no dye art every id does.
		public void Apply(int shaderId, Entity entity, DrawData? drawData = null)
		{
			Main.pixelShader.CurrentTechnique.Passes[0].Apply();
		}
	}
}
