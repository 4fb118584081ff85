/// <summary>
/// PlayerPrefs keys shared by the level screens. Normal and timer mode keep separate unlock counts.
/// </summary>
public class gameEnum {
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string TMLvlUnlocked = "TMLvlUnlocked";
	// GameWin reads and writes the literal "TotalScore", so the key must stay the same.
	public const string TotalScore = "TotalScore";
}
