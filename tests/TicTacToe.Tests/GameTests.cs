using System;
using System.IO;
using TicTacToe.AIAlgorithms;
using TicTacToe.GameDomain;
using Xunit;

namespace TicTacToe.Tests
{
	public class GameTests
	{
		/// <summary>
		/// Sets the cells row by row from sixteen marks: X the computer's, O the person's, . free.
		/// </summary>
		private static Board BoardOf(string marks)
		{
			var board = new Board();
			for (int i = 0; i < 16; i++)
			{
				board.Cells[i].State = marks[i] == 'X' ? PlayerSymbol.Computer
					: marks[i] == 'O' ? PlayerSymbol.Player : PlayerSymbol.Free;
			}
			return board;
		}

		[Fact]
		public void MainPlaysARoundToTheResultAndStartsAnother()
		{
			// A word, an index past the board and the cell the computer took are refused.
			Console.SetIn(new StringReader("5\nabc\n16\n0\n6\n4\ny\n"));
			var output = new StringWriter();
			Console.SetOut(output);

			Program.Main();

			string text = output.ToString();
			Assert.Contains("The computer took cell 0.", text);
			Assert.Equal(3, text.Split("That is not a free cell.").Length - 1);
			Assert.Contains("You win with cells 4, 5, 6.", text);
			string secondRound = text.Substring(text.LastIndexOf("Play again?"));
			Assert.Contains("  0  1  2  3", secondRound);
		}

		[Fact]
		public void MakeMoveTakesAWinOverABlock()
		{
			// The person would win at 2, the computer wins at 15.
			var board = BoardOf("OO.XXXOOOOXXXO..");

			Assert.Equal(15, new ComputerPlayer().MakeMove(board.Cells));
			Assert.Equal(PlayerSymbol.Computer, board.Cells[15].State);
		}

		[Fact]
		public void MakeMoveBlocksThePersonsLine()
		{
			// Free cells 3, 9 and 11; only 9 stops the person's 4, 9, 14.
			var board = BoardOf("XOX.XOXOO.O.OXOX");

			Assert.Equal(9, new ComputerPlayer().MakeMove(board.Cells));
		}

		[Fact]
		public void SetCellReportsAWinOnTheLastCellAndADrawOnlyWithoutOne()
		{
			GameStatus win = BoardOf("OXOOOOXXX.XOXOOX").SetCell(9, PlayerSymbol.Computer);
			Assert.Equal(GameStatusType.ComputerWon, win.Status);
			Assert.Equal(new[] { 8, 9, 10 }, win.WinnerCells);

			GameStatus draw = BoardOf("OXOXXXOOOOXXXX.O").SetCell(14, PlayerSymbol.Player);
			Assert.Equal(GameStatusType.Draw, draw.Status);
		}

		[Fact]
		public void CalculateScoresByTheHeuristicAtTheTenPlyCap()
		{
			// 50 for two of the short diagonal 1, 6, 11, 1 for each other line holding only the
			// computer's marks, less 1 for each line holding only the person's.
			var board = BoardOf(".X....X........O");

			int score = new MiniMaxAlphaBetaProvider().Calculate(board.Cells, int.MinValue, int.MaxValue, 10,
				PlayerSymbol.Computer);

			Assert.Equal(52, score);
		}
	}
}
