/// <summary>
/// A race: its scene and weather name the scene to load ("Play" + sceneId + weather), and its game
/// type picks the goal (props to collect, a distance, or cars to overtake in passTime seconds).
/// </summary>
public class Map
{
    public enum RoadType { One, Two }
    public enum GameType { Prop, Distance, Miss }

    public int Id;
    public int sceneId;
    public int weather;
    public RoadType roadType;
    public GameType gameType;
    public int yellowCard;
    public int greenCard;
    public int blueCard;
    public int missNum;
    public int passTime;
    public int award;

    /// <summary>
    /// Kept in PlayerPrefs under "map" + Id; only the first map starts unlocked. The race unlocks the others.
    /// </summary>
    public bool Locked
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("map" + Id, Id > 0 ? 1 : 0) == 1; }
    }
}
