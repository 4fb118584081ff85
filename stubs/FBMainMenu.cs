// Stand-in for the Facebook sharing menu (FBMainMenu). Nothing is posted: the share is printed.
using System;

public class FBMainMenu
{
	public static FBMainMenu Instance = new FBMainMenu();

	public void ShareLevelCompleteNormal()
	{
		Console.WriteLine("share: level complete");
	}
}
