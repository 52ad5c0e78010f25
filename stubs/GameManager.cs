// Stand-in for the platform services (ads, store, leaderboards, sharing): each call only logs what was asked. No ad plays, so GetFreeCoint grants nothing.
using UnityEngine;

public static class GameManager
{
    static void Log(string call) => Debug.Log("GameManager." + call);
    public static void GameStart() => Log("GameStart()");
    public static void LoadGame() => Log("LoadGame()");
    public static void GamePause() => Log("GamePause()");
    public static void ExitMenu() => Log("ExitMenu()");
    public static void ExitGame() => Log("ExitGame()");
    public static void GetFreeCoint() => Log("GetFreeCoint()");
    public static void RateGame() => Log("RateGame()");
    public static void ShareOther() => Log("ShareOther()");
    public static void OpenDownload(string package) => Log($"OpenDownload({package})");
    public static void ShowLeaderboardsRequested(int score, int board) => Log($"ShowLeaderboardsRequested({score}, {board})");
    public static void ShowAchievementsRequested(int score) => Log($"ShowAchievementsRequested({score})");
}
