/*
 * Holds one match: the board, the computer player, whose turn it is and the latest status, with
 * the player moving first.
 */
using TicTacToe.AIAlgorithms;
using static TicTacToe.Extensions.CellHelper;

namespace TicTacToe.GameDomain
{
    public class Game
    {
        public Board Board { get; set; }
        public ComputerPlayer ComputerPlayer { get; set; }
        public PlayerSymbol CurrentPlayer { get; set; } = PlayerSymbol.Player;
        public GameStatus GameStatus { get; set; } = new GameStatus() { Status = GameStatusType.None };
        public Game()
        {
            ComputerPlayer = new ComputerPlayer();
            Board = new Board();
        }

        /// <summary>
        /// Replaces the board, computer player and status with new instances and gives the first
        /// turn back to the player.
        /// </summary>
        public void NewGame()
        {
            ComputerPlayer = new ComputerPlayer();
            Board = new Board();
			CurrentPlayer = PlayerSymbol.Player;
            GameStatus = new GameStatus() { Status = GameStatusType.None };
        }

        public void NextMove(PlayerSymbol player, int buttonNumber)
        {
            // Overwrites the status with whatever Board.SetCell returns for this move.
            GameStatus = Board.SetCell(buttonNumber, player);
        }

		public void SwitchCurrentPlayer()
		{
            // Any value other than Player, including Free, becomes Player.
            CurrentPlayer = CurrentPlayer == PlayerSymbol.Player ? PlayerSymbol.Computer : PlayerSymbol.Player;                
        }
    }
}
