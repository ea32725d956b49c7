/*
 * Holds the six races and the one picked. currentMap starts at the first, and GameMgr.ReStartGame
 * reads its sceneId and weather to name the scene. Map 3, for example, loads "Play12". Each map's
 * Id must equal its index, since MapView indexes its images by it.
 */
using System.Collections.Generic;

public class MapManager
{
    public static readonly MapManager Instance = new MapManager();
    // Each map's Id is its index here and in MapView.selectMapImgs.
    public List<Map> mapList = new List<Map>
    {
        new Map { Id = 0, sceneId = 0, weather = 0, roadType = Map.RoadType.One, gameType = Map.GameType.Prop, yellowCard = 3, greenCard = 2, blueCard = 1, award = 500 },
        new Map { Id = 1, sceneId = 0, weather = 1, roadType = Map.RoadType.Two, gameType = Map.GameType.Distance, award = 800 },
        new Map { Id = 2, sceneId = 1, weather = 0, roadType = Map.RoadType.One, gameType = Map.GameType.Miss, missNum = 10, passTime = 60, award = 1000 },
        new Map { Id = 3, sceneId = 1, weather = 2, roadType = Map.RoadType.Two, gameType = Map.GameType.Prop, yellowCard = 5, greenCard = 4, blueCard = 3, award = 1500 },
        new Map { Id = 4, sceneId = 0, weather = 2, roadType = Map.RoadType.One, gameType = Map.GameType.Miss, missNum = 20, passTime = 90, award = 2000 },
        new Map { Id = 5, sceneId = 1, weather = 1, roadType = Map.RoadType.Two, gameType = Map.GameType.Distance, award = 3000 }
    };
    public Map currentMap;

    MapManager()
    {
        // Every run starts with map 0 picked, which is also the one map unlocked by default.
        currentMap = mapList[0];
    }
}
