namespace Terraria
{
	public class Lang
	{
		public static int lang;
		public static string[] menu = new string[147];
		public static string[] inter = new string[118];

		public static void setLang(bool english = false)
		{
		}
	}
}
