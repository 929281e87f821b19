/*
 * Runs console rounds over a Game: on the person's turn it prints the board and checks the typed
 * cell, and on the computer's turn it takes ComputerPlayer's choice. Both moves go through
 * NextMove, and the resulting status either switches turns or ends the round. End of input, or any
 * answer other than "y", ends the program.
 */
using System;
using TicTacToe.GameDomain;

namespace TicTacToe
{
	/// <summary>
	/// Console start: the person types cell numbers 0 to 15, row by row, and the computer replies.
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			var game = new Game();

			while (true)
			{
				if (game.CurrentPlayer == PlayerSymbol.Player)
				{
					PrintBoard(game.Board);
					Console.Write("Your move (0-15): ");
					string line = Console.ReadLine();
					// ReadLine gives null at end of input, so the program stops instead of
					// looping.
					if (line == null)
					{
						return;
					}

					int cell;
					// The range tests run first, so the Cells index is reached only for 0 to 15.
					if (!int.TryParse(line, out cell) || cell < 0 || cell > 15
						|| game.Board.Cells[cell].State != PlayerSymbol.Free)
					{
						Console.WriteLine("That is not a free cell.");
						continue;
					}
					game.NextMove(PlayerSymbol.Player, cell);
				}
				else
				{
					int cell = game.ComputerPlayer.MakeMove(game.Board.Cells);
					Console.WriteLine("The computer took cell " + cell + ".");
					game.NextMove(PlayerSymbol.Computer, cell);
				}

				GameStatus status = game.GameStatus;
				if (status.Status == GameStatusType.None)
				{
					game.SwitchCurrentPlayer();
					continue;
				}

				PrintBoard(game.Board);
				if (status.Status == GameStatusType.Draw)
				{
					Console.WriteLine("Draw.");
				}
				else
				{
					// Every result other than a draw or PlayerWon is reported as the computer's.
					string winner = status.Status == GameStatusType.PlayerWon ? "You win" : "The computer wins";
					Console.WriteLine(winner + " with cells " + string.Join(", ", status.WinnerCells) + ".");
				}

				Console.Write("Play again? (y/n): ");
				if (Console.ReadLine() != "y")
				{
					return;
				}
				game.NewGame();
			}
		}

		/// <summary>
		/// Four rows of four: the computer's cells as X, the person's as O, free cells by number.
		/// </summary>
		private static void PrintBoard(Board board)
		{
			for (int i = 0; i < 16; i++)
			{
				PlayerSymbol state = board.Cells[i].State;
				string mark = state == PlayerSymbol.Computer ? "X" : state == PlayerSymbol.Player ? "O" : i.ToString();
				Console.Write(mark.PadLeft(3));
				// Cells 3, 7, 11 and 15 close a row.
				if (i % 4 == 3)
				{
					Console.WriteLine();
				}
			}
		}
	}
}
