/*
 * Picks the computer's move with an alpha-beta minimax search and marks that cell as Computer in
 * the caller's own list.
 */
using System.Collections.Generic;
using TicTacToe.AIAlgorithms;

namespace TicTacToe.GameDomain
{
    public class ComputerPlayer
    {
        private readonly MiniMaxAlphaBetaProvider _miniMaxProv;
        public ComputerPlayer()
        {
            _miniMaxProv = new MiniMaxAlphaBetaProvider();
        }

        public int MakeMove(List<Cell> cells)
        {
            // The search starts at depth 0 with the computer to move and the widest possible
            // alpha-beta window.
            _miniMaxProv.Calculate(cells, int.MinValue, int.MaxValue, 0, PlayerSymbol.Computer);
            var bestMove =  _miniMaxProv.ReturnBestMove();
            cells[bestMove].State = PlayerSymbol.Computer;
            return bestMove;
        }

    }
}
