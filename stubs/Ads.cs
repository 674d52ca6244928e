// Stand-in for the ad and more-games service: logs the ad of a page unless ads were bought off.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public const string MENU_page = "menu", INGAME_page = "ingame", LEVELFAIL_page = "levelfail", LEVELCOMPLETE_page = "levelcomplete";
	public const string NoAdsDone = "NoAdsDone";
	public static gameConfigs mee;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void runActions(string page)
	{
		if (PlayerPrefs.GetString(NoAdsDone) != "true") Debug.Log("ad " + page);
	}
}

public static class GameConfigs2015
{
	public static void moreGames() => Debug.Log("more games");
}
