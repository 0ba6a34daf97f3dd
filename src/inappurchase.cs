// The game's in-app purchase: count is the index of the snake skin bought. Nothing in this project
// buys anything, so it stays 0: unpaid, the default skin.
public class inappurchase {
	/// <summary>
	/// Static, so it keeps its value across scene loads within one run.
	/// </summary>
	public static int count;
}
