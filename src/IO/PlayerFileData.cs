namespace Terraria.IO
{
	/// <summary>
	/// A saved character. Writing the file belongs to the characters issue; until then nothing is
	/// written and the list stays empty.
	/// </summary>
	public class PlayerFileData
	{
		public Player Player;

		public static PlayerFileData CreateAndSave(Player player)
		{
			PlayerFileData data = new PlayerFileData();
			data.Player = player;
			return data;
		}
	}
}
