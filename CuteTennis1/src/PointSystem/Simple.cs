/*
 * Keeps a plain running count for each of two players. A score adds one to the scorer, a fault
 * adds one to every other player, and a player not in the array changes nothing.
 */
using CuteTennis1.Displays;
using CuteTennis1.Players;

namespace CuteTennis1.PointSystem {
	public class Simple: Base {
		private int[] points;

		public Simple(Player[] players) {
			this.players = players;
			points = new int[2];
		}

		public override ScoringEvents playerScore(Player player) {
			for (int i = 0; i < players.Length; i++)
				if (players[i] == player)
					points[i]++;
			return ScoringEvents.scored;
		}

		/// <summary>
		/// A fault gives the point to the other player.
		/// </summary>
		public override ScoringEvents playerFault(Player player) {
			for (int i = 0; i < players.Length; i++)
				if (players[i] != player)
					points[i]++;
			return ScoringEvents.fault;
		}

		public override void draw(Display display) {
			for (int i = 0; i < players.Length; i++)
			{
				// The units digit is always drawn, and the tens digit only from 10 up, so a count
				// of 123 shows as 23.
				display.drawImage(Images.numbers, number2X[i], number2Y[i], Images.numbersRect[points[i] % 10]);
				if (points[i] >= 10)
					display.drawImage(Images.numbers, number1X[i], number1Y[i], Images.numbersRect[(points[i] / 10) % 10]);
			}
		}
	}
}
