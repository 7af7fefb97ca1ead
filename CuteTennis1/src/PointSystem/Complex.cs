namespace CuteTennis1.PointSystem {
	public class Complex: Base {
		public int gamesInSet, setsInMatch,
			curGame, curSet;
		/// <summary>
		/// The point ladder for one game, in tennis order.
		/// </summary>
		public enum Points: byte { love, fifteen, thirdty, forty, advantage, won }
		public Points[] points;

		public int[] gamesWon, setsWon, serveTryLeft;
		public bool[] serving;
		public int[][] gamesWonInSets;
		public Players.Player concernedPlayer;
		public Complex(Players.Player[] players, int gamesPerSet, int setsPerMatch) {
			this.players = players; this.gamesInSet = gamesPerSet; this.setsInMatch = setsPerMatch;
			points = new Points[2]; setsWon = new int[2]; gamesWon = new int[2]; serveTryLeft = new int[2]; serving = new bool[2];
			// One row per player, with one slot per set for games won in that set.
			gamesWonInSets = new int[2][];
			for(int i = 0; i < gamesWonInSets.Length; i++) {
				gamesWonInSets[i] = new int[setsInMatch];
			}
			
		}
		
		public int widePanelX = 55, widePanelY = 281;
		
		public override void draw(Displays.Display display) {
			for(int i = 0; i < players.Length; i++) {
				// Only one player can hold advantage, so at most one panel is drawn. The panel
				// image index is advantageP1 + player index.
				if(points[i] == Points.advantage) {
					display.drawImage(Images.panelDisplays[(int)Images.panelsInd.advantageP1+i], widePanelX, widePanelY);
					break;
				}
			}
			for(int i = 0; i < players.Length; i++) {
				// Love is drawn as a single 0 in the units position. 15/30/40 use both digits.
				if(points[i] == Points.love)
					display.drawImage(Images.numbers, number2X[i], number2Y[i], Images.numbersRect[0]);
				else if(points[i] == Points.fifteen) {
					display.drawImage(Images.numbers, number1X[i], number1Y[i], Images.numbersRect[1]);
					display.drawImage(Images.numbers, number2X[i], number2Y[i], Images.numbersRect[5]);
				}
				else if(points[i] == Points.thirdty) {
					display.drawImage(Images.numbers, number1X[i], number1Y[i], Images.numbersRect[3]);
					display.drawImage(Images.numbers, number2X[i], number2Y[i], Images.numbersRect[0]);
				}
				else if(points[i] == Points.forty) {
					display.drawImage(Images.numbers, number1X[i], number1Y[i], Images.numbersRect[4]);
					display.drawImage(Images.numbers, number2X[i], number2Y[i], Images.numbersRect[0]);
				}
			}
		}
		
		public void beginServeTurn(Players.Player player) {
			int p = getPlayerInd(player);
			// Each serve turn allows two tries, as in a first and second serve.
			serveTryLeft[p] = 2;serving[p] = true;
		}
		
		private int getPlayerInd(Players.Player player) {
			for(int i = 0; i < players.Length; i++) {
				if(players[i] == player)
					return i;
			}
			// -1 means the player is not in this match.
			return -1;
		}
		
		/// <summary>
		/// Love, fifteen, thirty, forty, then the game; at forty all the point gives advantage, and
		/// a point against advantage goes back to deuce.
		/// </summary>
		public override ScoringEvents playerScore(Players.Player player) {
			int p = getPlayerInd(player), o = 1 - p;
			concernedPlayer = player;
			// Every point starts with two serves.
			serveTryLeft[0] = serveTryLeft[1] = 2;
			if(points[o] == Points.advantage) {
				points[o] = Points.forty;
				return ScoringEvents.scored;
			}
			if(points[p] < Points.forty || points[o] == Points.forty && points[p] == Points.forty) {
				points[p]++;
				return ScoringEvents.scored;
			}
			points[p] = points[o] = Points.love;
			curGame++;
			gamesWon[p]++;
			gamesWonInSets[p][curSet]++;
			if(gamesWon[p] < gamesInSet)
				return ScoringEvents.winGame;
			gamesWon[0] = gamesWon[1] = 0;
			setsWon[p]++;
			// With an even number of sets the last one decides a tie.
			if(setsWon[p] > setsInMatch / 2 || curSet == setsInMatch - 1) {
				winner = player;
				return ScoringEvents.winMatch;
			}
			curSet++;
			return ScoringEvents.winSet;
		}

		/// <summary>
		/// The first failed serve of a point is a fault; the second loses the point.
		/// </summary>
		public ScoringEvents failedServe(Players.Player player) {
			if(--serveTryLeft[getPlayerInd(player)] > 0)
				return ScoringEvents.fault;
			return playerFault(player);
		}
		
		public override ScoringEvents playerFault(Players.Player player) {
			ScoringEvents e = ScoringEvents.none;
			for(int i = 0; i < 2; i++) {
				// A fault gives the point to the opponent. Only a game, set or match win outranks
				// the plain fault event.
				if(players[i] != player) e = playerScore(players[i]);
			}
			if(e == ScoringEvents.winGame || e == ScoringEvents.winSet || e == ScoringEvents.winMatch)
				return e;
			return ScoringEvents.fault;
		}
	}
}
