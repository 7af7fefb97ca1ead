/*
 * Shared shape of a scoring scheme: subclasses record a point or a fault for a player and report a
 * ScoringEvents value. Panel coordinates are indexed by player slot 0 or 1.
 */
namespace CuteTennis1.PointSystem {
	public abstract class Base {
		public enum ScoringEvents: byte {none, fault, ace, net, scored, winGame, winSet, winMatch, gameFinished}
		
		public Players.Player[] players;
		public Players.Player winner;
		public abstract ScoringEvents playerScore(Players.Player player);
		public abstract ScoringEvents playerFault(Players.Player player);

		public int[] headsX = {4, 189};	public int[]	headsY = {262, 262};
		public int[] number1X = {60, 135}; public int[] number1Y = {286, 286};
		public int[] number2X = {85, 160}; public int[] number2Y = {286, 286};

		public abstract void draw(Displays.Display display);
	}
}
