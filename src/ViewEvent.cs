/// <summary>
/// Actions a view passes through OnSendMessage to its presenter's Execute method.
/// </summary>
public enum ViewEvent
{
    Back, Next, PreCar, NextCar, BuyCar, FreeCoins, ColorRest, ShowColor, ChangeColor, ApplyColor,
    Upgrade, Bonus, Rate, Share, Rank, Level, Set, Game1, Game2, Sign, LoadScene, SelectedMap, Exit,
    MoreGame, Restart, Achievement, Music
}
