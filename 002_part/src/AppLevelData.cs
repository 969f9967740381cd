/// <summary>
/// The helicopters' ranks, by index (the MI24 is 1), and the one the player chose.
/// </summary>
public class AppLevelData {
	public static int[] HelicoptersRank = { 1, 2 };
	public static int PlayerHelicopter = 0;
	public const string MI24_LOCKED_KEY = "MI24Locked";
}
