/*
 * Outcome of the game so far, plus the winning line's cell indices when set.
 */
using System.Collections.Generic;

namespace TicTacToe.GameDomain
{
    public class GameStatus
    {
        public GameStatusType Status { get; set; }
        public List<int> WinnerCells { get; set; }
    }

    public enum GameStatusType
    {
        None,
        Draw,
        ComputerWon,
        PlayerWon
    }
}
