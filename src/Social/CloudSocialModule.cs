namespace Terraria.Social
{
	/// <summary>
	/// Cloud saves through the social platform; written with the multiplayer issue.
	/// </summary>
	public abstract class CloudSocialModule
	{
		public bool EnabledByDefault;
	}
}
