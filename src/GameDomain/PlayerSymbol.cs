/*
 * Cell owner, side to move or winner; Free marks an empty cell or no winner.
 */
namespace TicTacToe.GameDomain
{
    public enum PlayerSymbol
    {
        Free,
        Computer,
        Player
    }
}
