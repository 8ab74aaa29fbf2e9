/// <summary>
/// The machine's round: ready, paused, waiting for the coin to drop, playing.
/// </summary>
public enum GameState
{
    START,
    PAUSE,
    WAITCION,
    RUN
}
