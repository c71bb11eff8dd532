// Stand-in for the sky registry: named skies the menu switches off; they draw nothing.
using System.Collections.Generic;

namespace Terraria.Graphics.Effects
{
	public class SkyManager
	{
		// Every sky the title screen switches off.
		public static SkyManager Instance = new SkyManager("Solar", "Vortex", "Nebula", "Stardust", "MoonLord", "MonolithSolar", "MonolithVortex", "MonolithNebula", "MonolithStardust", "Martian", "Slime");

		private Dictionary<string, CustomSky> skies = new Dictionary<string, CustomSky>();

		public SkyManager(params string[] names)
		{
			foreach (string name in names)
			{
				this.skies[name] = new CustomSky();
			}
		}

		public CustomSky this[string key]
		{
			get
			{
				return this.skies[key];
			}
		}

		public void Deactivate(string key, params object[] args)
		{
			this.skies[key].Deactivate(args);
		}
	}
}
