/// <summary>
/// PlayerPrefs keys shared by the level screens. Normal and timer mode keep separate unlock counts.
/// </summary>
public class gameEnum {
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string TMLvlUnlocked = "TMLvlUnlocked";
	public const string TotalScore = "TotalScore";
}
