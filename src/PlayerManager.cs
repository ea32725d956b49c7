public class PlayerManager
{
    public static readonly PlayerManager Instance = new PlayerManager();
    public Player player = new Player();

    /// <summary>
    /// The number of unlocked maps.
    /// </summary>
    public int Level
    {
        get { return MapManager.Instance.mapList.FindAll(map => !map.Locked).Count; }
    }

    /// <summary>
    /// Takes n coins and returns true, or returns false and takes nothing when there are fewer.
    /// </summary>
    public bool GetCoins(int n)
    {
        if (player.Coins < n)
            return false;
        player.Coins -= n;
        return true;
    }

    public bool GetTickets(int n)
    {
        if (player.Tickets < n)
            return false;
        player.Tickets -= n;
        return true;
    }

    public void AddCoins(int n)
    {
        player.Coins += n;
    }

    public void AddTickets(int n)
    {
        player.Tickets += n;
    }
}
