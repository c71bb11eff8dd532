namespace Terraria
{
	/// <summary>
	/// The start: creates the game and runs it until its window closes.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			using (Main game = new Main())
			{
				game.Run();
			}
		}
	}
}
