/*
 * Pairs a root candidate cell index with its minimax score.
 */
using TicTacToe.GameDomain;

namespace TicTacToe.AIAlgorithms
{
	public class CellScore
	{
		public int CellIndex { get; set; }
		public int Score { get; set; }
	}
}
