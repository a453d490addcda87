/// <summary>
/// Where the current level's race stands: before the first gas press, racing, or finished.
/// </summary>
public enum GameState
{
    ready,
    gameplay,
    finished
}
