namespace AssemblyCSharp
{
	/// <summary>
	/// Flags shared between scenes' scripts: gameovershashka starts Gameoversha's slide.
	/// </summary>
	public class StaticClass
	{
		public static bool gameovershashka;
	}
}
