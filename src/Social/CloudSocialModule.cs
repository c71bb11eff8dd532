namespace Terraria.Social
{
	/// <summary>
	/// The social platform's cloud storage: a new world is saved there when EnabledByDefault is on.
	/// </summary>
	public abstract class CloudSocialModule
	{
		public bool EnabledByDefault;

		// Where cloud saves are kept; cloud paths are full paths inside it.
		public abstract string Folder { get; }
	}
}
