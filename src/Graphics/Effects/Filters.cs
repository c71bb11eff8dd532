// Stand-in for the screen filters: the registry of every filter the menu names.
namespace Terraria.Graphics.Effects
{
	public static class Filters
	{
		// Every filter the title screen switches off.
		public static FilterManager Scene = new FilterManager("Solar", "Vortex", "Nebula", "Stardust", "MoonLord", "MonolithSolar", "MonolithVortex", "MonolithNebula", "MonolithStardust", "BloodMoon");
	}
}
