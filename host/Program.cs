// The start: plays the engine's part for the game's scripts on the stand-ins.
namespace GameHost
{
	public static class Program
	{
		public static int Main(string[] _args)
		{
			System.Console.WriteLine("The scenes are not built yet.");
			return 0;
		}
	}
}
