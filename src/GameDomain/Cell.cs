/*
 * One board square, whose State stays Free until a move writes it.
 */
namespace TicTacToe.GameDomain
{
    public class Cell
    {
        public PlayerSymbol State { get; set; } = PlayerSymbol.Free;
    }
}
