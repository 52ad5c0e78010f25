/// <summary>
/// Events a view passes to its presenter's Execute through Send; GameState beside it names the
/// game's phases.
/// </summary>
public enum ViewEvent
{
    Achievement, ApplyColor, Back, Bonus, Brake, BuyCar, CameraChange, ChangeColor, ColorRest, ControlChange,
    Exit, FreeCoins, Full, Game1, Game2, Horn, Left, Level, LoadScene, Locked, Mirrors, MoreGame, Next, NextCar,
    Pause, PreCar, Rank, Rate, Restart, Resume, Right, SelectedMap, SelectedType, Set, Share, ShowColor, Sign,
    Sound, Throttle, Upgrade
}

public enum GameState
{
    HOME, CARSSELECT, PLAY, PAUSE, OVER
}
