/*
 * Drives a level-select panel built on a draggable map. Awake attaches a MapViewPresenter, takes
 * the map image, car marker, play button and coin text from the base class lookups, and routes
 * clicks on each level image to OnBtnSceneClick. Level clicks and button presses become ViewEvent
 * messages sent through OnSendMessage, while the public ShowMap and UpdateShowImgLocked fill in
 * level details and lock state. Down must run before Drag so that the drag delta starts from the
 * press point. Showing the panel hides carContatiner, and hiding the panel shows it again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using IL;
using IL.Tool;
using DragonBones;

//EventSystems 用于拖拽使用
public class MapView : ViewMono
{
    //更新选中关卡信息
    public Sprite locked;
    public Sprite ok;

    /// <summary>
    /// ShowMap has sprites only for scenes 0 and 1; other scenes change the text alone.
    /// </summary>
    public Sprite scene0;
    public Sprite scene1;

    public Sprite gametype0;
    public Sprite gametype1;

    public Sprite weather0;
    public Sprite weather1;
    public Sprite weather2;

    public Sprite currentMap;
    #region 对象名

    public const string btnBack = "btnBack";
    public const string btnBack1 = "btnBack1";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";

    public const string btnPlay = "btnPlay";
    string imginfo = "imginfo";
    string imgLocked = "imgLocked";
    string imgGameTypeProp = "imgGameTypeProp";
    string imgGameTypeDistance = "imgGameTypeDistance";
    string imgGameTypeMiss = "imgGameTypeMiss";
    string imgWeather = "imgWeather";
    string imgScene = "imgScene";
    string imgType = "imgType";
    string txtYellowNum = "txtYellowNum";
    string txtGreenNum = "txtGreenNum";
    string txtBuleNum = "txtBuleNum";
    string txtMiss = "txtMiss";
    string txtAward = "txtAward";
    string txtMapID = "txtMapID";
    string txtWeather = "txtWeather";
    string txtScene = "txtScene";
    string txtType = "txtType";
    /// <summary>
    /// Display names are read by ShowMap according to the scene, weather and road type indices.
    /// </summary>
    public string Scene0Name;
    public string Scene1Name;
    public string Scene2Name;
    public string Scene3Name;
    public string Scene4Name;
    public string Weather0Name;
    public string Weather1Name;
    public string Weather2Name;
    public string TypeName0;
    public string TypeName1;
    #endregion

    protected override void Awake()
    {
        base.Awake();
        // Each Awake call adds one presenter to this GameObject.
        gameObject.AddComponent<MapViewPresenter>();

        //拖拽处理
        imgMaps = ImgDict["imgMaps"].GetComponent<RectTransform>();
        // selectMapImgs must be filled before Awake, and each image's GameObject name must be an
        // integer index for OnBtnSceneClick.
        for (int i = 0; i < selectMapImgs.Length; i++)
        {
            EventTriggerListener.Get(selectMapImgs[i].gameObject).onClick = OnBtnSceneClick;
        }
        //饰品位置
        imgcar = ImgDict["imgcar"];

        btnPlayy = ButtonDict[btnPlay];

        txtPlayerCoin = TextDict["txtPlayerCoin"];
    }
    /// <summary>
    /// Toggled opposite to the panel: inactive while the panel is shown, active once it is hidden.
    /// </summary>
    public GameObject carContatiner;
    public override void ShowPanel()
    {
        base.ShowPanel();
        carContatiner.SetActive(false);
    }
    public override void HidePanel()
    {
        base.HidePanel();
        carContatiner.SetActive(true);
    }
    /// <summary>
    /// Returns true whether or not a case matched, after the base class has had the first chance to
    /// handle the button.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnPlay":
                OnSendMessage(ViewEvent.LoadScene, null);
                break;

            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
            case "btnGetFree":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }
        return true;
    }
    /// <summary>
    /// Clamp bounds for imgMaps.localPosition in Drag: imgX and imgY are the maxima, imgx and imgy
    /// the minima.
    /// </summary>
    public float imgX;
    public float imgx;
    public float imgY;
    public float imgy;

    //地图源图片
    RectTransform imgMaps;

    /// <summary>
    /// Unit scale given to a level image when it is shown unlocked.
    /// </summary>
    private Vector3 v = new Vector3(1, 1, 1);

    /// <summary>
    /// 设置地图源图片位置信息
    /// </summary>
    /// <param name="currentMapid">关卡筛选id</param>
    /// <param name="scene">场景类型</param>
    /// <param name="weather">天气</param>
    /// <param name="type">车道数量</param>
    /// <param name="gt">游戏类型</param>
    /// <param name="yellowNum">黄色障碍物数量</param>
    /// <param name="greenNum">绿色障碍物数量</param>
    /// <param name="buleNum">蓝色障碍物数量</param>
    /// <param name="miss">超车数量要求</param>
    /// <param name="time">完成目标时限</param>
    public void ShowMap(int currentMapid,int scene, int weather, Map.RoadType type,Map.GameType gt, int yellowNum, int greenNum, int buleNum, int miss,int time,int award)
    {
        // currentMapid indexes selectMapImgs, so it must lie between 0 and Length-1; the info
        // panel is moved onto the chosen level.
        ImgDict[imginfo].transform.position = selectMapImgs[currentMapid].transform.position;
        // All three goal panels are hidden first, so only the one matching gt shows, and any other
        // gt leaves all three hidden.
        ImgDict[imgGameTypeProp].gameObject.SetActive(false);
        ImgDict[imgGameTypeDistance].gameObject.SetActive(false);
        ImgDict[imgGameTypeMiss].gameObject.SetActive(false);
        switch (gt)
        {
            case Map.GameType.Prop:
                ImgDict[imgGameTypeProp].gameObject.SetActive(true);
                TextDict[txtYellowNum].text = yellowNum.ToString();
                TextDict[txtGreenNum].text = greenNum.ToString();
                TextDict[txtBuleNum].text = buleNum.ToString();
                break;

            case Map.GameType.Distance:
                ImgDict[imgGameTypeDistance].gameObject.SetActive(true);
                break;

            case Map.GameType.Miss:
                ImgDict[imgGameTypeMiss].gameObject.SetActive(true);
                // With miss 10 and time 60 this reads "OverTake 10 Cars In 60 Seconds", with both
                // numbers in green rich text.
                TextDict[txtMiss].text = "OverTake <color=#28ff00ff>" + miss + "</color> Cars In <color=#28ff00ff>" + time + "</color> Seconds";
                break;

            default:
                break;
        }
        // The shown number is one-based, so index 0 displays "1".
        TextDict[txtMapID].text = (currentMapid+1).ToString();
        TextDict[txtAward].text = award.ToString();
        // Scenes 2 to 4 set only the text, so imgScene keeps whatever sprite was set before;
        // values outside 0 to 4 leave both unchanged.
        switch (scene)
        {
            case 0:
                TextDict[txtScene].text = Scene0Name;
                ImgDict[imgScene].sprite = scene0;
                break;

            case 1:
                TextDict[txtScene].text = Scene1Name;
                ImgDict[imgScene].sprite = scene1;
                break;
            case 2:
                TextDict[txtScene].text = Scene2Name;
                break;
            case 3:
                TextDict[txtScene].text = Scene3Name;
                break;

            case 4:
                TextDict[txtScene].text = Scene4Name;
                break;

            default:
                break;
        }
        // Weather outside 0 to 2 keeps the previous text and sprite.
        switch (weather)
        {
            case 0:
                TextDict[txtWeather].text = Weather0Name;
                ImgDict[imgWeather].sprite = weather0;
                break;
            case 1:
                TextDict[txtWeather].text = Weather1Name;
                ImgDict[imgWeather].sprite = weather1;
                break;
            case 2:
                TextDict[txtWeather].text = Weather2Name;
                ImgDict[imgWeather].sprite = weather2;
                break;

            default:
                break;
        }
        switch (type)
        {
            case Map.RoadType.One:
                TextDict[txtType].text = TypeName0;
                ImgDict[imgType].sprite = gametype0;
                break;

            case Map.RoadType.Two:
                TextDict[txtType].text = TypeName1;
                ImgDict[imgType].sprite = gametype1;
                break;

            default:
                break;
        }
        // The car marker is placed on the same level image as the info panel.
        imgcar.transform.position = selectMapImgs[currentMapid].transform.position;
    }
    /// <summary>
    /// 更新地图源图片
    /// </summary>
    /// <param name="id">关卡id</param>
    /// <param name="Locked">是否锁定</param>
    public void UpdateShowImgLocked(int id,bool Locked)
    {
        // The locked branch swaps only the sprite and leaves the scale as it was.
        if (Locked)
        {
            selectMapImgs[id].sprite = locked;
        }
        else
        {
            selectMapImgs[id].sprite = ok;
            selectMapImgs[id].transform.localScale = v;
        }
    }
    public Image[] selectMapImgs;
    [HideInInspector]
    public Image imgcar;
    #region 地图选择
    public void OnBtnSceneClick(GameObject go)
    {
        // int.Parse throws a FormatException if the clicked object's name is not an integer.
        int currentMapid = int.Parse(go.name);//地图序号从0开始
        OnSendMessage(ViewEvent.SelectedMap, currentMapid);
    }
    #endregion
    [HideInInspector]
    public Button btnPlayy;
    [HideInInspector]
    public Text txtPlayerCoin;

    #region 拖动地图
    //按下屏幕第一次点击的位置
    Vector3 nowPos;
    //上次操作结束时 屏幕点击位置
    Vector3 lastPos;
    /// <summary>
    /// Both positions start at the press point, so the first Drag measures movement from where the
    /// press began.
    /// </summary>
    public void Down(BaseEventData data)
    {
        nowPos = ((PointerEventData)data).position;
        lastPos = ((PointerEventData)data).position;
    }

    public void Drag(BaseEventData data)
    {
        nowPos = ((PointerEventData)data).position;
        // Delta since the previous event: with lastPos.x 100 and nowPos.x 130, a local.x of 50
        // becomes 80, then 60 if imgX is 60.
        float x = nowPos.x - lastPos.x;
        float y = nowPos.y - lastPos.y;
        Vector3 local = imgMaps.localPosition;
        local.x += x;
        local.y += y;
        // z is forced to 0 so the map stays on the canvas plane.
        local.z = 0;
        // Each axis is clamped on its own, so the map can still slide along one axis while pinned
        // on the other.
        if (local.x > imgX)
        {
            local.x = imgX;
        }
        if (local.x < imgx)
        {
            local.x = imgx;
        }
        if (local.y > imgY)
        {
            local.y = imgY;
        }
        if (local.y < imgy)
        {
            local.y = imgy;
        }
        imgMaps.localPosition = local;
        // Storing the current point makes the next delta incremental rather than measured from the
        // press.
        lastPos = nowPos;
    }

    #endregion
    static Dictionary<string, int> nh = new Dictionary<string, int>();
}
