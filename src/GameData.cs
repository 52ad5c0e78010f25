/// <summary>
/// Prices: of each upgrade by its current level, of the cars and of the maps.
/// </summary>
public static class GameData
{
    public static int[] maxspeed = { 1000, 2000, 4000 };
    public static int[] brake = { 800, 1600, 3200 };
    public static int[] fuel = { 1000, 2000, 4000 };
    public static int[] acc = { 1200, 2400, 4800 };
    public static int[] carPrice = { 0, 8000, 15000, 30000 };
    public static int[] mapPrice = { 0, 5000, 12000 };
    public static int startCoins = 3000;
    public static int startTickets = 1;
}
