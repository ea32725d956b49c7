/*
 * Runs the map selection screen on top of MapManager. ShowScene marks every map's lock state and
 * preselects a map, SelectedMap switches the current map when one is picked, and LoadScene loads
 * the Unity scene named after the current map's fields. The play button is enabled only for
 * unlocked maps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                GameManager.LoadGame();
                // The scene load is delayed by 0.2 seconds through Invoke, which finds Load by its
                // name, so renaming Load stops the load without any compile error.
                Invoke("Load", 0.2f);
                break;
            case ViewEvent.Back:
                HidePanel();
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
                break;
            case ViewEvent.SelectedMap:
                SelectedMap((int)o);
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
        }
    }

    void SelectedMap(int i)
    {
        // A locked map still becomes currentMap; only the play button's interactable state
        // differs.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[i];

        if (MapManager.Instance.mapList[i].Locked)
        {
            ViewComponent.btnPlayy.interactable = false;
        }
        else
        { ViewComponent.btnPlayy.interactable = true; }

        ViewComponent.ShowMap(MapManager.Instance.currentMap.Id ,
                              MapManager.Instance.currentMap.sceneId,
                              MapManager.Instance.currentMap.weather,
                              MapManager.Instance.currentMap.roadType,
                              MapManager.Instance.currentMap.gameType, 
                              MapManager.Instance.currentMap.yellowCard,
                              MapManager.Instance.currentMap.greenCard,
                              MapManager.Instance.currentMap.blueCard,
                              MapManager.Instance.currentMap.missNum,
                              MapManager.Instance.currentMap.passTime,
                              MapManager.Instance.currentMap.award);
    }

    public void ShowScene()
    {
        // j ends as the highest index of an unlocked map, or 0 when every map is locked. For
        // example, with maps 0 to 2 unlocked and 3 to 5 locked, map 2 is preselected.
        int j = 0;
        ViewComponent.txtPlayerCoin.text = PlayerManager.Instance.player.Coins.ToString();
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            ViewComponent.UpdateShowImgLocked(i, MapManager.Instance.mapList[i].Locked);
            if (MapManager.Instance.mapList[i].Locked == false)
                j = i;
        }
        MapManager.Instance.currentMap = MapManager.Instance.mapList[j];
        ViewComponent.ShowMap(MapManager.Instance.currentMap.Id,
                              MapManager.Instance.currentMap.sceneId,
                              MapManager.Instance.currentMap.weather,
                              MapManager.Instance.currentMap.roadType ,
                              MapManager.Instance.currentMap.gameType,
                              MapManager.Instance.currentMap.yellowCard,
                              MapManager.Instance.currentMap.greenCard,
                              MapManager.Instance.currentMap.blueCard,
                              MapManager.Instance.currentMap.missNum,
                              MapManager.Instance.currentMap.passTime,
                              MapManager.Instance.currentMap.award);
        // selectMapImgs needs an entry at index j. The car marker moves onto that entry, which
        // gets the current-map sprite at normal scale.
        ViewComponent.imgcar.transform.position = ViewComponent.selectMapImgs[j].transform.position;
        ViewComponent.selectMapImgs[j].sprite = ViewComponent.currentMap;
        ViewComponent.selectMapImgs[j].transform.localScale = new Vector3(1,1,1);

    }

    public void UpdateCoins()
    {
        ViewComponent.txtPlayerCoin.text = PlayerManager.Instance.player.Coins.ToString();
    }

    void Load()
    {
        // The name is "Play" followed by the text of sceneId and weather, so a sceneId of 2 and a
        // weather whose text is 1 give Play21. A scene with that name must be in the build.
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.sceneId + MapManager.Instance.currentMap.weather);
    }
}
