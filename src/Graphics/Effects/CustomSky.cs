// Stand-in for a sky effect: it only keeps whether it is on, and draws nothing.
namespace Terraria.Graphics.Effects
{
	public class CustomSky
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
