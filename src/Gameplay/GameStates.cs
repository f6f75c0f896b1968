/*
 * The named states of a match: starting, playing, won and lost.
 */
namespace GamePlay
{
    public enum GameStates
    {
        Start,
        Playing,
        Win,
        Lose,
    }
}
