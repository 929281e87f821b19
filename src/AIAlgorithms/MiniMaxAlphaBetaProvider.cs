/*
 * Chooses the computer's move on a 4x4 board where three in a row wins, using depth-limited
 * minimax with alpha-beta bounds. Calculate plays each free cell in place, recurses for the other
 * side, then restores the cell, so the caller's list ends unchanged. Only the depth-0 call records
 * per-cell results in Scores, which ReturnBestMove reads, so Calculate must run from depth 0
 * first. At depth 10 the search stops and Evaluate scores the position by counting open lines.
 */
using System;
using System.Collections.Generic;
using TicTacToe.Extensions;
using TicTacToe.GameDomain;

namespace TicTacToe.AIAlgorithms
{
	public class MiniMaxAlphaBetaProvider
	{
		/// <summary>
		/// Cleared and then filled only by the depth-0 call, with one entry per root move examined
		/// before any break.
		/// </summary>
		public List<CellScore> Scores { get; set; } = new List<CellScore>();
		public int Calculate(IList<Cell> cells, int alpha, int beta, int depth, PlayerSymbol state)
		{
			// Closed window: returns the extreme for the side to move, Int32.MaxValue for the
			// computer and Int32.MinValue for the player; the caller's loop treats either extreme
			// as a signal to stop scanning its remaining cells.
			if (beta <= alpha)
			{
				return state == PlayerSymbol.Computer ? Int32.MaxValue : Int32.MinValue;
			}
			
			// Wins are checked before the depth cap, and a quicker win ranks higher: a computer
			// win found at depth 3 gives 97, and a player win at depth 3 gives -97.
			switch (cells.CheckForWin())
			{
				case PlayerSymbol.Computer:
					return 100 - depth;
				case PlayerSymbol.Player:
					return depth - 100;
				default:
					break;
			}

			// Only reached when no line is complete, so a full board here scores 0.
			if (cells.CheckForDraw())
			{
				return 0;
			}

			// Caps recursion at 10 plies and falls back to the heuristic score.
			if (depth >= 10)
			{
				return this.Evaluate(cells);
			}

			if (depth == 0)
			{
				// A fresh root search discards the scores from the previous move.
				Scores.Clear();
			}

			// Start at the opposite extremes so the first explored move replaces them; the draw
			// check above guarantees at least one free cell here.
			int min = Int32.MaxValue;
			int max = Int32.MinValue;

			// Cells are tried in index order, so Scores is in index order too.
			for (int i = 0; i < 16; i++)
			{
				if (cells[i].State == PlayerSymbol.Free)
				{
					int score;
					// The computer maximises and raises alpha; the player minimises and lowers
					// beta, and the updated bound is passed into the next sibling's subtree.
					if (state == PlayerSymbol.Computer)
					{
						cells[i].State = state;
						score = Calculate(cells, alpha, beta, depth + 1, PlayerSymbol.Player);
						max = Math.Max(max, score);
						alpha = Math.Max(score, alpha);
						if (depth == 0) Scores.Add(new CellScore { CellIndex = i, Score = score });
					}
					else
					{
						cells[i].State = state;
						score = Calculate(cells, alpha, beta, depth + 1, PlayerSymbol.Computer);
						min = Math.Min(min, score);
						beta = Math.Min(score, beta);
					}
					// Undoes the trial move before any break, so the board is restored on every
					// path.
					cells[i].State = PlayerSymbol.Free;
					if (score == Int32.MaxValue || score == Int32.MinValue)
					{
						break;
					}
				}
			}

			return state == PlayerSymbol.Computer ? max : min;
		}

		public int ReturnBestMove()
		{
			// Takes the first entry with the highest score, so equal scores keep the lower cell
			// index; at least one score must exceed Int32.MinValue, or index stays -1 and
			// Scores[-1] throws.
			int max = Int32.MinValue;
			int index = -1;

			int length = Scores.Count;

			for (int i = 0; i < length; i++)
			{
				if(max < Scores[i].Score)
				{
					max = Scores[i].Score;
					index = i;
				}
			}

			return Scores[index].CellIndex;
		}

		//Adds extra weight to combinations with two cell owned by one player and one free cell
		private int Evaluate(IList<Cell> cells)
		{
			// Sums line scores over the board as a row-major 4x4 grid: the four rows, four columns
			// and diagonals 0-5-10-15 and 3-6-9-12 use ChangeScore, while the three-cell diagonals
			// 1-6-11, 4-9-14, 2-5-8 and 7-10-13 use ChangeScoreForSmallDiagonals. Positive totals
			// favour the computer.
			int xCount;
			int oCount;
			int sum = 0;
			//Check small horizontal lines
			for (int i = 0; i < 16; i += 4)
			{
				xCount = 0;
				oCount = 0;
				for (int j = i; j < i + 4; j++)
				{
					if (cells[j].State == PlayerSymbol.Computer)
					{
						xCount++;
					}
					else if (cells[j].State == PlayerSymbol.Player)
					{
						oCount++;
					}
				}
				sum += ChangeScore(xCount, oCount);
			}

			//Check small vertical lines
			for (int i = 0; i < 4; i++)
			{
				xCount = 0;
				oCount = 0;
				// Steps by 4 from the column's top cell, visiting i, i+4, i+8 and i+12.
				for (int j = i; j < i + 13; j += 4)
				{
					if (cells[j].State == PlayerSymbol.Computer)
					{
						xCount++;
					}
					else if (cells[j].State == PlayerSymbol.Player)
					{
						oCount++;
					}
				}
				sum += ChangeScore(xCount, oCount);
			}

			//Check long diagonal
			xCount = 0;
			oCount = 0;
			for (int i = 0; i < 16; i += 5)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScore(xCount, oCount);

			//Check top-right corner diagonal
			xCount = 0;
			oCount = 0;
			for (int i = 3; i < 13; i += 3)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScore(xCount, oCount);

			//Check top-left corner dialonal
			xCount = 0;
			oCount = 0;
			for (int i = 1; i < 12; i += 5)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScoreForSmallDiagonals(xCount, oCount);

			//Check bottom-right corner diagonal
			xCount = 0;
			oCount = 0;
			for (int i = 4; i < 15; i += 5)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScoreForSmallDiagonals(xCount, oCount);

			//Check top-right corner small diagonal
			xCount = 0;
			oCount = 0;
			for (int i = 2; i < 9; i += 3)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScoreForSmallDiagonals(xCount, oCount);

			//Check bottom-left corner small diagonal
			xCount = 0;
			oCount = 0;
			for (int i = 7; i < 14; i += 3)
			{
				if (cells[i].State == PlayerSymbol.Computer)
				{
					xCount++;
				}
				else if (cells[i].State == PlayerSymbol.Player)
				{
					oCount++;
				}
			}
			sum += ChangeScoreForSmallDiagonals(xCount, oCount);

			return sum;
		}

		/// <summary>
		/// Scores a four-cell line that only one side occupies: 1, 2 or 3 pieces give 1, 10 or 50,
		/// negated for the player, and a mixed or empty line gives 0. Example: two computer cells
		/// and two free cells give +10.
		/// </summary>
		private int ChangeScore(int xCount, int oCount)
		{
			int result;

			if (xCount == 3 && oCount == 0)
			{
				result = +50;
			}
			else if (xCount == 2 && oCount == 0)
			{
				result = +10;
			}
			else if (xCount == 1 && oCount == 0)
			{
				result = +1;
			}

			else if (oCount == 3 && xCount == 0)
			{
				result = -50;
			}
			else if (oCount == 2 && xCount == 0)
			{
				result = -10;
			}
			else if (oCount == 1 && xCount == 0)
			{
				result = -1;
			}
			else
			{
				result = 0;
			}

			return result;
		}

		/// <summary>
		/// Three-cell lines: two pieces with the third cell free give ±50 and one piece gives ±10,
		/// while mixed or empty lines give 0.
		/// </summary>
		private int ChangeScoreForSmallDiagonals(int xCount, int oCount)
		{
			int result;

			if (xCount == 2 && oCount == 0)
			{
				result = +50;
			}
			else if (xCount == 1 && oCount == 0)
			{
				result = +10;
			}

			else if (oCount == 2 && xCount == 0)
			{
				result = -50;
			}
			else if (oCount == 1 && xCount == 0)
			{
				result = -10;
			}
			else
			{
				result = 0;
			}

			return result;
		}
	}
}
