using UnityEngine;
using UnityEngine.SceneManagement;

public enum GameState { HOME, CARSSELECT }

public class GameMgr
{
    public static readonly GameMgr Instance = new GameMgr();
    public GameState GameState;
    // Set once car select has been shown; until then a request for the menu shows car select.
    public bool menuBack;
    // Set once the daily sign-in panel has been shown in this run.
    public bool isShowSign;

    public void GamePause(bool pause)
    {
        Time.timeScale = pause ? 0 : 1;
    }

    public void ReStartGame()
    {
        GamePause(false);
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.sceneId + MapManager.Instance.currentMap.weather);
    }
}
