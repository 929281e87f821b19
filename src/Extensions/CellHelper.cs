/*
 * Detects wins and full boards on the 16-cell grid, using a table of every three-in-a-row triple.
 */
using System.Collections.Generic;
using TicTacToe.GameDomain;

namespace TicTacToe.Extensions
{
	public static class CellHelper
	{
		#region FIELDS
		/// <summary>
		/// All 24 triples on a row-major 4x4 grid: two per row, two per column and eight diagonals.
		/// Both loops below are bounded at exactly 24, so adding a triple means updating those
		/// bounds.
		/// </summary>
		private static readonly int[,] WinningCombinations =
			{{ 0, 1, 2 }, { 4, 5, 6 }, { 8, 9, 10 }, { 12, 13, 14 }, { 1, 2, 3 }, { 5, 6, 7 }, { 9, 10, 11 }, { 13, 14, 15 },
			{ 0, 4, 8 }, { 4, 8, 12 }, { 1, 5, 9 }, { 5, 9, 13 }, { 2, 6, 10 }, { 6, 10, 14 }, { 3, 7, 11 }, { 7, 11, 15 },
			{ 0, 5, 10 }, { 5, 10, 15 }, { 1, 6, 11 }, { 4, 9, 14 }, { 2, 5, 8 }, { 3, 6, 9 }, { 6, 9, 12 }, { 7, 10, 13 }};
		#endregion

		/// <summary>
		/// Checks all cells in a game to find out if someone won.
		/// </summary>
		/// <param name="cells">The flat list with all 16 cells of the game.</param>
		public static PlayerSymbol CheckForWin(this IList<Cell> cells)
		{
			for (int i = 0; i < 24; i++)
			{
				// A triple matches when its first cell is occupied and the other two equal it; the
				// first match in table order decides the result, and Free means no winner.
				if (cells[WinningCombinations[i, 0]].State != PlayerSymbol.Free
					&& cells[WinningCombinations[i, 0]].State == cells[WinningCombinations[i, 1]].State
					&& cells[WinningCombinations[i, 0]].State == cells[WinningCombinations[i, 2]].State)
				{
					return cells[WinningCombinations[i, 2]].State;
				}
			}

			return PlayerSymbol.Free;
		}

		/// <summary>
		/// Returns the three indices of the first complete triple, or null when there is none.
		/// </summary>
		public static List<int> GetWinningCells(this IList<Cell> cells)
		{
			List<int> winningCells = new List<int>();

			for (int i = 0; i < 24; i++)
			{
				if (cells[WinningCombinations[i, 0]].State != PlayerSymbol.Free
					&& cells[WinningCombinations[i, 0]].State == cells[WinningCombinations[i, 1]].State
					&& cells[WinningCombinations[i, 0]].State == cells[WinningCombinations[i, 2]].State)
				{
					winningCells.Add(WinningCombinations[i, 0]);
					winningCells.Add(WinningCombinations[i, 1]);
					winningCells.Add(WinningCombinations[i, 2]);
					return winningCells;
				}
			}

			return null;
		}

		public static bool CheckForDraw(this IList<Cell> cells)
		{
			// Reports only that no cell is Free, not that nobody won, so callers check for a win
			// first; an empty list counts as a draw.
			foreach (Cell cell in cells)
			{
				if (cell.State == PlayerSymbol.Free)
				{
					return false;
				}
			}

			return true;
		}
	}

}
