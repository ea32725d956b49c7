/*
 * Builds the menu's object tree in code under one "Canvas" root. It adds the shared objects first
 * (sound, four car models with their own materials, the bonus wheel). Then it adds a child per
 * panel, with the named Text, Image and Button children the views look up. Last come the view
 * scripts with their fields set, and then the engine is started. Child and Add make the named
 * objects, and Add returns the new components so callers can fill them in. Root is kept so Host
 * can search the tree.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds what loading the menu scene gives in Unity (the objects, the children the
/// views look up by name, the fields set in the Inspector), then starts its scripts.
/// </summary>
public static class Scene
{
    public static GameObject Root;

    public static GameObject Build()
    {
        // Each call replaces Root, so Host searches only the latest tree.
        Root = new GameObject("Canvas");
        Add<SoundManager>(Root, "SoundManager");
        GameObject carContatiner = Child(Root, "carContatiner");
        GameObject[] cars = new GameObject[4];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = Child(carContatiner, "car" + i);
            // Each model gets its own PlayShare material, whose "_DiffuseColor" Host's Show
            // prints.
            cars[i].AddComponent<PlayShare>().bodyMaterial = new Material();
        }
        Bonus bonus = Add<Bonus>(Root, "Bonus")[0];

        // The panels in drawing order: a later one is drawn on top.
        GameObject menu = Child(Root, "MenuView");
        Add<Button>(menu, "btnNext", "btnExit", "btnMoreGame", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet", "btnFreeCoins", "btnGame1");

        GameObject carsPanel = Child(Root, "CarsView");
        Add<Text>(carsPanel, "txtCarName", "txtPrice", "txtSpeed", "txtBrake", "txtFuel", "txtAcc", "txtCoin", "txtTickets");
        Add<Image>(carsPanel, "imgLock");
        Add<Button>(carsPanel, "btnBack", "btnNext", "btnPreCar", "btnNextCar", "btnBuy", "btnFreeCoins", "btnShowColor",
            "btnUpSpeed", "btnUpBrake", "btnUpFuel", "btnUpAcc", "btnBonus", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet", "btnGame2");
        GameObject imgColor = Add<Image>(carsPanel, "imgColor")[0].gameObject;
        Button[] swatches = Add<Button>(imgColor, "btnPaint0", "btnPaint1", "btnPaint2", "btnPaint3");
        Color[] colors = { new Color(1, 0, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1), new Color(0, 0, 0, 1) };
        for (int i = 0; i < swatches.Length; i++)
            swatches[i].gameObject.AddComponent<Image>().color = colors[i];
        Add<Button>(imgColor, "btnColorRest", "btnApplyColor");
        // The paint picker starts hidden; CarsView.OnBtnShowColor toggles it.
        imgColor.SetActive(false);
        GameObject imgSign = Add<Image>(carsPanel, "imgSign")[0].gameObject;
        // Seven days: imgSigned0..6 and btnSign0..6 match the indices CarsView.ShowSign loops over
        // and HandButton parses.
        for (int i = 0; i < 7; i++)
        {
            Add<Image>(imgSign, "imgSigned" + i);
            Add<Button>(imgSign, "btnSign" + i);
        }
        Add<Text>(imgSign, "txtSignTime");
        Add<Button>(imgSign, "btnCloseSign");
        // The sign-in panel starts hidden; CarsView.ShowSign opens it.
        imgSign.SetActive(false);

        GameObject map = Child(Root, "MapView");
        GameObject imgMaps = Add<Image>(map, "imgMaps")[0].gameObject;
        // The six level images, named "0" to "5", become MapView.selectMapImgs, indexed by map Id.
        Image[] levels = Add<Image>(imgMaps, "0", "1", "2", "3", "4", "5");
        Add<Image>(imgMaps, "imgcar", "imginfo");
        Add<Text>(Add<Image>(map, "imgGameTypeProp")[0].gameObject, "txtYellowNum", "txtGreenNum", "txtBuleNum");
        Add<Image>(map, "imgGameTypeDistance");
        Add<Text>(Add<Image>(map, "imgGameTypeMiss")[0].gameObject, "txtMiss");
        Add<Image>(map, "imgWeather", "imgScene", "imgType");
        Add<Text>(map, "txtAward", "txtMapID", "txtWeather", "txtScene", "txtType", "txtPlayerCoin");
        Add<Button>(map, "btnPlay", "btnBack", "btnGetFree");

        GameObject over = Child(Root, "OverView");
        Add<Text>(over, "txtScore", "txtCoins", "txtDis", "txtMiss", "txtHighSpeed", "txtMissCoins", "txtDisCoins", "txtHighSpeedCoins", "txtAwardCoins");
        Add<Image>(over, "imgWin", "imgLose", "imgTimeOver");
        Add<Button>(over, "btnNext", "btnRestart", "btnFreeCoins", "btnRank", "btnAchievement", "btnGame1", "btnRate", "btnShare");

        GameObject share = Child(Root, "ShareView");
        Add<Button>(Add<Image>(share, "imgMore")[0].gameObject, "btnGame1", "btnGame2");
        Add<Button>(share, "btnShare", "btnExit", "btnBack");

        GameObject set = Child(Root, "SetView");
        Add<Button>(set, "btnMusic", "btnBack");
        // "On" matches the label SetViewPresenter writes when BGMVolume is 1.
        Add<Text>(set, "txtMusic")[0].text = "On";

        GameObject tip = Child(Root, "TipView");
        Add<Text>(tip, "txtTip");

        // The scripts, with the menu's last: its start shows car select once the others have hidden.
        CarsView carsView = carsPanel.AddComponent<CarsView>();
        carsView.cars = cars;
        carsView.bonus = bonus;
        MapView mapView = map.AddComponent<MapView>();
        foreach (string sprite in new[] { "locked", "ok", "scene0", "scene1", "gametype0", "gametype1", "weather0", "weather1", "weather2", "currentMap" })
            typeof(MapView).GetField(sprite).SetValue(mapView, new Sprite { name = sprite });
        mapView.Scene0Name = "City";
        mapView.Scene1Name = "Coast";
        mapView.Weather0Name = "Sunny";
        mapView.Weather1Name = "Rain";
        mapView.Weather2Name = "Snow";
        mapView.TypeName0 = "One Way";
        mapView.TypeName1 = "Two Way";
        mapView.imgX = 60;
        mapView.imgx = -60;
        mapView.imgY = 40;
        mapView.imgy = -40;
        mapView.selectMapImgs = levels;
        mapView.carContatiner = carContatiner;
        over.AddComponent<OverView>();
        share.AddComponent<ShareView>();
        set.AddComponent<SetView>();
        tip.AddComponent<TipView>();
        menu.AddComponent<MenuView>();
        // RateGame and ShareOther build their store links from this identifier.
        Application.identifier = "com.example.racing";
        // Started only after every object and field above is in place.
        Engine.Play();
        return Root;
    }

    /// <summary>
    /// SetParent puts the new child after its existing siblings, which keeps the drawing order in
    /// the order of the calls.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Makes one child per name, each with a new T, and returns them in name order. With no names
    /// it returns an empty array, so a caller's [0] would throw.
    /// </summary>
    static T[] Add<T>(GameObject parent, params string[] names) where T : Component, new()
    {
        T[] added = new T[names.Length];
        for (int i = 0; i < names.Length; i++)
            added[i] = Child(parent, names[i]).AddComponent<T>();
        return added;
    }
}
