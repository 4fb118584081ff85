// Stand-in for the ad framework (gameConfigs, PlusButtonsAPIExample). No ads are shown; a toast
// is printed.
using System;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public const string INGAME_page = "INGAME";
	public const string LEVELFAIL_page = "LEVELFAIL";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static gameConfigs mee;

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int count)
	{
	}

	public void jarToast(string text)
	{
		Console.WriteLine("toast: " + text);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void HideButtons()
	{
	}
}
