namespace Terraria
{
	/// <summary>
	/// The start: creates the game and runs it until its window closes.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			if (System.Array.IndexOf(args, "-social") >= 0) Terraria.Social.SocialAPI.Initialize();
			using (Main game = new Main())
			{
				game.Run();
			}
		}
	}
}
