// Stand-in for the screen-filter registry: named filters the menu switches off; they draw nothing.
using System.Collections.Generic;

namespace Terraria.Graphics.Effects
{
	public class FilterManager
	{
		private Dictionary<string, Filter> filters = new Dictionary<string, Filter>();

		public FilterManager(params string[] names)
		{
			foreach (string name in names)
			{
				this.filters[name] = new Filter();
			}
		}

		// An unregistered name throws, as a lookup of a filter that was never loaded must.
		public Filter this[string key]
		{
			get
			{
				return this.filters[key];
			}
		}
	}
}
