// Stand-in for the dye shaders: every dye applies the plain sprite pass.
namespace Terraria.Graphics.Shaders
{
	/// <summary>
	/// The armor dye and hair dye shader sets.
	/// </summary>
	public static class GameShaders
	{
		public static ArmorShaderDataSet Armor = new ArmorShaderDataSet();
		public static HairShaderDataSet Hair = new HairShaderDataSet();
	}
}
