// Stand-in for a screen filter: it only keeps whether it is on, and draws nothing.
namespace Terraria.Graphics.Effects
{
	public class Filter
	{
		private bool active;

		public bool IsActive()
		{
			return this.active;
		}

		public void Deactivate(params object[] args)
		{
			this.active = false;
		}
	}
}
