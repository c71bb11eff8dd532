namespace NTModded
{
	/// <summary>
	/// A race a character can be: which parts DrawPlayer draws for it is decided by its ID.
	/// </summary>
	public class Race
	{
		public static Race[] Races = new Race[]
		{
			new Race(0, "Human", true, true),
			new Race(1, "Goblin", true, true),
			new Race(2, "Skeleton", true, true),
			new Race(3, "Cat", true, true),
			new Race(4, "Demon", true, true),
			new Race(5, "Raccoon", true, true),
			new Race(6, "Bunny", false, true),
			new Race(7, "Fox", true, true)
		};

		public int ID;
		public string Name;
		// Gates the back hair and the cut of the front hair.
		public bool HaveHair;
		// Only playable races can be created, unless Procs.Devscript is on.
		public bool Playable;

		public Race(int id, string name, bool haveHair, bool playable)
		{
			this.ID = id;
			this.Name = name;
			this.HaveHair = haveHair;
			this.Playable = playable;
		}
	}
}
