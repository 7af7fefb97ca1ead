/*
 * Plays the match rules through Single games built by Setup.demo: a whole computer match, the
 * Complex scorer alone, a net ball on game point, hiding of the ball near the right crowd, and the
 * ball's flight. Tests that only score build their own Complex on the demo's players, so the
 * running game's score is left as it was.
 */
using CuteTennis1;
using CuteTennis1.Balls;
using CuteTennis1.Games;
using CuteTennis1.Objects;
using CuteTennis1.Players;
using CuteTennis1.PointSystem;
using Xunit;

namespace Tests
{
	public class MatchTests
	{
		[Fact]
		public void demoMatchPlaysToAWinner()
		{
			Single game = Setup.demo(3, 6);
			Player winner = null;
			int longestRally = 0;
			game.won += delegate(Player p) { winner = p; };
			// The frame cap turns a match that never ends into a failure instead of a hang.
			while(winner == null && game.frames < 300000)
			{
				game.doTurn();
				longestRally = System.Math.Max(longestRally, game.ball.hitted);
			}
			Assert.NotNull(winner);
			Assert.Same(winner, game.pointSys.winner);
			// Four sets of six, or the last one at three all.
			int[] sets = ((Complex)game.pointSys).setsWon;
			int w = winner == game.players[0] ? 0 : 1;
			Assert.True(sets[w] == 4 || sets[w] == 3 && sets[1 - w] == 3, "sets " + sets[0] + "-" + sets[1]);
			// hitted above 2 in some rally means a serve was returned and hit back at least once
			// more.
			Assert.True(longestRally > 2, "no serve was returned and played back");
		}

		[Fact]
		public void deuceAndAdvantage()
		{
			Single game = Setup.demo(6, 3);
			Complex points = new Complex(game.players, 6, 3);
			Player a = game.players[0], b = game.players[1];
			// Three points each brings both players to forty, which is deuce.
			for(int i = 0; i < 3; i++)
			{
				points.playerScore(a);
				points.playerScore(b);
			}
			// From deuce a's point is only scored, putting a at advantage; b's next point takes it
			// back to forty all.
			Assert.Equal(Base.ScoringEvents.scored, points.playerScore(a));
			Assert.Equal(Complex.Points.advantage, points.points[0]);
			points.playerScore(b);
			Assert.Equal(new Complex.Points[] {Complex.Points.forty, Complex.Points.forty}, points.points);
			// b then needs two points in a row, advantage and then the game, after which both
			// scores return to love and b holds 1 game in set 0.
			points.playerScore(b);
			Assert.Equal(Base.ScoringEvents.winGame, points.playerScore(b));
			Assert.Equal(new Complex.Points[] {Complex.Points.love, Complex.Points.love}, points.points);
			Assert.Equal(1, points.gamesWonInSets[1][0]);
		}

		[Fact]
		public void setsAndMatch()
		{
			Single game = Setup.demo(6, 3);
			// Two games a set, three sets: a wins games 1 and 2, taking set 1 at 2-0; b wins game
			// 3 and a game 4, so set 2 stands 1-1.
			Complex points = new Complex(game.players, 2, 3);
			Player a = game.players[0], b = game.players[1];
			Base.ScoringEvents[] games = new Base.ScoringEvents[4];
			// Four straight points from love win a game each time.
			for(int g = 0; g < games.Length; g++)
				for(int i = 0; i < 4; i++)
					games[g] = points.playerScore(g == 2 ? b : a);
			Assert.Equal(new Base.ScoringEvents[] {Base.ScoringEvents.winGame, Base.ScoringEvents.winSet, Base.ScoringEvents.winGame, Base.ScoringEvents.winGame}, games);
			Assert.Null(points.winner);
			for(int i = 0; i < 3; i++)
				points.playerScore(a);
			// The next game takes set 2 at 2-1 for a, and two sets of three end the match.
			Assert.Equal(Base.ScoringEvents.winMatch, points.playerScore(a));
			Assert.Same(a, points.winner);
			// gamesWonInSets is indexed by player, then set; the third set stays 0 because it is
			// never played.
			Assert.Equal(new int[] {2, 2, 0}, points.gamesWonInSets[0]);
			Assert.Equal(new int[] {0, 1, 0}, points.gamesWonInSets[1]);
		}

		[Fact]
		public void secondFailedServeLosesThePoint()
		{
			Single game = Setup.demo(6, 3);
			Complex points = new Complex(game.players, 6, 3);
			points.beginServeTurn(game.players[0]);
			Assert.Equal(Base.ScoringEvents.fault, points.failedServe(game.players[0]));
			Assert.Equal(Base.ScoringEvents.fault, points.failedServe(game.players[0]));
			// The second fault of the serve turn gives players[1] the point.
			Assert.Equal(Complex.Points.fifteen, points.points[1]);
			// A further failure with no new beginServeTurn still reports a fault but scores
			// nothing more.
			Assert.Equal(Base.ScoringEvents.fault, points.failedServe(game.players[0]));
			Assert.Equal(Complex.Points.fifteen, points.points[1]);
		}

		[Fact]
		public void netOnGamePointWinsTheGameAndChangesServer()
		{
			Single game = Setup.demo(6, 3);
			((Complex)game.pointSys).points[0] = Complex.Points.forty;
			game.frames = 1000;
			game.waitTo = 999;
			game.ball.lastHitBy = game.players[1];
			game.ball.hitted = 2;
			game.ball.hitTheNet = true;
			game.doTurn();
			Assert.Equal(1, ((Complex)game.pointSys).gamesWon[0]);
			Assert.Equal(Images.panelsInd.game, game.panelToShow);
			// nextServer is private and read by reflection; after the game it must be players[1].
			Assert.Same(game.players[1], typeof(Single).GetField("nextServer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game));
		}

		[Fact]
		public void ballOnTheRightIsHiddenOnlyAboveTheCrowdEdge()
		{
			Single game = Setup.demo(6, 3);
			game.back = new CuteTennis1.Backs.Play(game, 0);
			// Each row is screen x, screen y and 1 if the ball must be drawn there; only 238,150
			// is hidden.
			int[][] shown = { new int[] {200, 200, 1}, new int[] {235, 200, 1}, new int[] {238, 150, 0} };
			foreach(int[] at in shown)
			{
				game.ball.posOnTerrain = game.getPosOnTerrain(MainForm.display, MainForm.display.getPoint(at[0], at[1]));
				game.back.draw(MainForm.display);
				Assert.True(game.ball.drawn == (at[2] == 1), "ball at " + at[0] + ", " + at[1]);
			}
		}

		[Fact]
		public void ballBouncesLowerWhereItLands()
		{
			Ball ball = Setup.demo(6, 3).ball;
			ball.throwFrom(System.Math.PI / 2, 6, 2, new PosOnTerrain(5, 14), 1);
			double topBefore = 1, topAfter = 0;
			// Runs until the second bounce, keeping the highest altitude before the first bounce
			// and between the two.
			while(ball.hitTheGround < 2)
			{
				ball.doTurn();
				if(ball.hitTheGround == 0)
					topBefore = System.Math.Max(topBefore, ball.altitude);
				else
					topAfter = System.Math.Max(topAfter, ball.altitude);
			}
			// The first bounce must land between y 17 and 26, that is 14 plus 3 to 12.
			Assert.InRange(ball.lastHitTheGroundAt.y, 14 + 6 * 0.5, 14 + 6 * 2);
			// The second arc must rise, but to at most half the first; the bounce must also leave
			// a mark in game.dirts.
			Assert.InRange(topAfter, 0.01, topBefore / 2);
			Assert.NotEmpty(ball.game.dirts);
		}

		[Fact]
		public void lowBallStopsInTheNet()
		{
			Ball ball = Setup.demo(6, 3).ball;
			// Thrown toward lower y from 14 with 0 as third argument, the ball must stop in the
			// net within 30 turns, no more than 0.1 past terrainHeight / 2, with speedY zeroed.
			ball.throwFrom(-System.Math.PI / 2, 12, 0, new PosOnTerrain(5, 14), 0.8);
			for(int i = 0; i < 30; i++)
				ball.doTurn();
			Assert.True(ball.hitTheNet);
			Assert.InRange(ball.posOnTerrain.y, Game.terrainHeight / 2, Game.terrainHeight / 2 + 0.1);
			Assert.Equal(0d, ball.speedY);
		}
	}
}
