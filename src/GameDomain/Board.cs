/*
 * Holds a board of 16 cells in one flat list and applies moves to it, reporting the resulting game
 * status. SetCell writes the symbol at a flat index, then asks CellHelper for winning cells. A
 * non-null result is credited to whoever just moved; otherwise a draw check runs, and None means
 * play continues.
 */
using System.Collections.Generic;
using TicTacToe.Extensions;

namespace TicTacToe.GameDomain
{
    public class Board
    {
        public List<Cell> Cells { get; set; }

        public Board()
        {
            Cells = new List<Cell>();
            InitializeCells();
        }

        private void InitializeCells()
        {
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    Cells.Add(new Cell());
                }
            }
        }

        public GameStatus SetCell(int buttonNumber, PlayerSymbol state)
        {
            Cells[buttonNumber].State = state;

            var winner = CellHelper.GetWinningCells(Cells);

            if (winner != null)
            {

                // The win goes to the symbol just placed, so any symbol other than Computer is
                // reported as PlayerWon.
                if(state == PlayerSymbol.Computer)
                    return new GameStatus {Status = GameStatusType.ComputerWon, WinnerCells = winner};

                return new GameStatus { Status = GameStatusType.PlayerWon, WinnerCells = winner };
            }

            if (CellHelper.CheckForDraw(Cells)) return new GameStatus
            {
                Status = GameStatusType.Draw
            };

            return new GameStatus {Status = GameStatusType.None};
        }

    }
}
