public static class GameData
{
    // Upgrade prices: index n is the price of going from level n to n + 1.
    public static int[] maxspeed = { 1000, 2000, 4000 };
    public static int[] brake = { 800, 1600, 3200 };
    public static int[] fuel = { 600, 1200, 2400 };
    public static int[] acc = { 1000, 2000, 4000 };
    // Coins for a rewarded video watched to the end.
    public static int freeCoins = 500;
}
