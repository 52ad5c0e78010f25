/*
 * The player's saved values: each property reads or writes its prefs key on every access, with no
 * copy kept in memory. Coins and tickets start from GameData's start values, while scores and the
 * sign count start at 0. An increment such as Coins += n is one read followed by one write.
 */
using PreviewLabs;

/// <summary>
/// The player's saved data: every property is read from and written to the prefs.
/// </summary>
public class Player
{
    public int Score0 { get { return PlayerPrefs.GetInt("Score0"); } set { PlayerPrefs.SetInt("Score0", value); } }
    public int Score1 { get { return PlayerPrefs.GetInt("Score1"); } set { PlayerPrefs.SetInt("Score1", value); } }
    public int Score2 { get { return PlayerPrefs.GetInt("Score2"); } set { PlayerPrefs.SetInt("Score2", value); } }
    public int Coins { get { return PlayerPrefs.GetInt("Coins", GameData.startCoins); } set { PlayerPrefs.SetInt("Coins", value); } }
    public int Tickets { get { return PlayerPrefs.GetInt("Tickets", GameData.startTickets); } set { PlayerPrefs.SetInt("Tickets", value); } }
    // The last sign; before any sign it is 0001-01-01 00:00:00.
    public int Year { get { return PlayerPrefs.GetInt("Year", 1); } set { PlayerPrefs.SetInt("Year", value); } }
    public int Month { get { return PlayerPrefs.GetInt("Month", 1); } set { PlayerPrefs.SetInt("Month", value); } }
    public int Day { get { return PlayerPrefs.GetInt("Day", 1); } set { PlayerPrefs.SetInt("Day", value); } }
    public int Hour { get { return PlayerPrefs.GetInt("Hour"); } set { PlayerPrefs.SetInt("Hour", value); } }
    public int Minute { get { return PlayerPrefs.GetInt("Minute"); } set { PlayerPrefs.SetInt("Minute", value); } }
    public int Second { get { return PlayerPrefs.GetInt("Second"); } set { PlayerPrefs.SetInt("Second", value); } }
    public int SignDay { get { return PlayerPrefs.GetInt("SignDay"); } set { PlayerPrefs.SetInt("SignDay", value); } }
}
