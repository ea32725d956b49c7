/// <summary>
/// The player's saved state, each value kept in PlayerPrefs under its own name. The sign-in time
/// defaults to 1/1/1, so a new player may sign in at once.
/// </summary>
public class Player
{
    /// <summary>
    /// Each getter reads PlayerPrefs anew, so nothing is cached and a new player starts with 0
    /// coins.
    /// </summary>
    public int Coins
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Coins", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("Coins", value); }
    }

    public int Tickets
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Tickets", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("Tickets", value); }
    }

    /// <summary>
    /// Counts sign-ins; CarsView.ShowSign uses it modulo 7 to pick the day.
    /// </summary>
    public int SignDay
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("SignDay", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("SignDay", value); }
    }

    /// <summary>
    /// Year, Month and Day default to 1, not 0, since a DateTime cannot be built with 0 in them.
    /// </summary>
    public int Year
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Year", 1); }
        set { PreviewLabs.PlayerPrefs.SetInt("Year", value); }
    }

    public int Month
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Month", 1); }
        set { PreviewLabs.PlayerPrefs.SetInt("Month", value); }
    }

    public int Day
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Day", 1); }
        set { PreviewLabs.PlayerPrefs.SetInt("Day", value); }
    }

    /// <summary>
    /// The time parts default to 0, making midnight of the default date.
    /// </summary>
    public int Hour
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Hour", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("Hour", value); }
    }

    public int Minute
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Minute", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("Minute", value); }
    }

    public int Second
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Second", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("Second", value); }
    }
}
