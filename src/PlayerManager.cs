/// <summary>
/// Spends and grants the player's coins and tickets. GetCoins and GetTickets spend only when the
/// balance is enough and report whether they did; a failed call leaves the balance untouched.
/// </summary>
public class PlayerManager : Singleton<PlayerManager>
{
    public Player player = new Player();

    /// <summary>
    /// Takes n coins, only when the player has enough.
    /// </summary>
    public bool GetCoins(int n)
    {
        if (player.Coins < n)
            return false;
        player.Coins -= n;
        return true;
    }

    /// <summary>
    /// As GetCoins, for tickets: with 1 ticket, GetTickets(2) returns false and leaves 1.
    /// </summary>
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
