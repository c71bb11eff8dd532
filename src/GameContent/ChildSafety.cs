namespace Terraria.GameContent
{
	/// <summary>
	/// The child-safety setting of the general settings screen; saved with the settings.
	/// </summary>
	public class ChildSafety
	{
		public static bool Disabled = true;
	}
}
