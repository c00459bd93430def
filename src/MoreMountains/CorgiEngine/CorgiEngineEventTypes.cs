/*
 * Names the game-wide events, from level start through pause, death, respawn and game over.
 */
namespace MoreMountains.CorgiEngine
{
    public enum CorgiEngineEventTypes
    {
        LevelStart,
        LevelComplete,
        LevelEnd,
        Pause,
        UnPause,
        PlayerDeath,
        Respawn,
        StarPicked,
        GameOver
    }
}
