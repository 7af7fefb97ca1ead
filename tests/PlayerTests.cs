/*
 * Drives the local player with real key presses sent to the X server by xdotool, which Input reads
 * on each Update, and checks movement, stroke choice and a returned ball. The Practice tests let a
 * Machine throw balls and read the Simple scorer's private points to see who scored. Keys are
 * released in finally blocks, so a failing test leaves no key held for the next.
 */
using System.Diagnostics;
using CuteTennis1;
using CuteTennis1.Balls;
using CuteTennis1.Games;
using CuteTennis1.Objects;
using CuteTennis1.Players;
using CuteTennis1.PointSystem;
using Xunit;

namespace Tests
{
	public class PlayerTests
	{
		/// <summary>
		/// Holds a key of the X keyboard, as a person would, while the game reads it.
		/// </summary>
		static void key(string upOrDown, string name)
		{
			// WaitForExit makes the key change complete before the next turn reads it.
			Process.Start("xdotool", "key" + upOrDown + " " + name).WaitForExit();
		}

		/// <summary>
		/// A match as MainForm builds it, in play, with the local player at 5, 20.
		/// </summary>
		static Single match()
		{
			Setup.game();
			Single game = new Single(new Local(Human.Characters.bullet, Player.Orientation.bottom, Game.Difficulty.normal),
				new Computer(Human.Characters.cheeky, Player.Orientation.top, Game.Difficulty.normal), MainForm.display, 2, 1);
			game.back = new CuteTennis1.Backs.Play(game, 0);
			// Position and destination are both set to 5,20, so each test starts from the same
			// spot.
			game.curPlayer.posOnTerrain = game.curPlayer.destination = new PosOnTerrain(5, 20);
			game.frames = 1000;
			game.waitTo = 999;
			return game;
		}

		static Local turnsWith(string keyName, int turns)
		{
			Local local = match().curPlayer;
			key("down", keyName);
			try
			{
				for(int i = 0; i < turns; i++)
				{
					// Input keeps the key state of its last Update, so it is read again before
					// every turn.
					MainForm.input.Update();
					local.doTurn();
				}
			}
			finally
			{
				key("up", keyName);
			}
			return local;
		}

		[Fact]
		public void arrowsMoveTheLocalPlayer()
		{
			// Five turns with Left must move x below 4.5, and five with Up must move y below 19.5.
			Assert.True(turnsWith("Left", 5).posOnTerrain.x < 5 - 0.5);
			Assert.True(turnsWith("Up", 5).posOnTerrain.y < 20 - 0.5);
		}

		[Fact]
		public void strokeKeysSwingWithTheirStroke()
		{
			// Return, z and x are expected to start a normal, a slice and a lob stroke.
			Local local = turnsWith("Return", 1);
			Assert.True(local.hitting);
			Assert.Equal(Ball.HitType.normal, local.nextHitType);
			// The aim must lie in the aim zone indexed by the player's own position.
			Assert.True(local.game.aimZone[(byte)local.position].contains(local.aim));
			Assert.Equal(Ball.HitType.slice, turnsWith("z", 1).nextHitType);
			Assert.Equal(Ball.HitType.lob, turnsWith("x", 1).nextHitType);
		}

		[Fact]
		public void swingReturnsABallInReach()
		{
			Single game = match();
			Local local = game.curPlayer;
			game.ball.lastHitBy = game.players[1];
			// lastHitBy starts as the other player, so the loop below ends early only when the
			// local player hits the ball, or after 60 turns.
			game.ball.throwFrom(System.Math.PI / 2, 13, 3, new PosOnTerrain(5, 8), 1);
			key("down", "Return");
			try
			{
				for(int i = 0; i < 60 && game.ball.lastHitBy != local; i++)
				{
					MainForm.input.Update();
					game.doTurn();
				}
			}
			finally
			{
				key("up", "Return");
			}
			Assert.Same(local, game.ball.lastHitBy);
			// A negative speedY sends the ball back toward lower y, away from the player at y 20.
			Assert.True(game.ball.speedY < 0, "the ball did not go back");
		}

		static int[] pointsOf(Game game)
		{
			// points is private to Simple and read by reflection; index 1 counts the machine's
			// points, as the asserts below show.
			return (int[])typeof(Simple).GetField("points", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.pointSys);
		}

		static Practice practice()
		{
			Setup.game();
			Practice game = new Practice(new Local(Human.Characters.bullet, Player.Orientation.bottom, Game.Difficulty.normal), new Machine(Player.Orientation.top), MainForm.display);
			game.back = new CuteTennis1.Backs.Play(game, 0);
			return game;
		}

		[Fact]
		public void machinePointWhenItsBallBouncesTwice()
		{
			Practice game = practice();
			while(game.ball.hitTheGround == 0)
				game.doTurn();
			// The machine's first bounce lands inside the aim zone of the top side.
			Assert.True(game.aimZone[(byte)Player.Orientation.top].contains(game.ball.lastHitTheGroundAt));
			while(game.ball.hitTheGround == 1)
				game.doTurn();
			// A second bounce with no return gives the machine the point, and a new ball with
			// positive speedY must follow.
			Assert.Equal(new int[] {0, 1}, pointsOf(game));
			Assert.True(game.ball.speedY > 0, "the machine threw no new ball");
		}

		[Fact]
		public void ballHitOutIsTheMachinesPoint()
		{
			Practice game = practice();
			game.ball.lastHitBy = game.curPlayer;
			// Thrown toward lower y from y 22 by the local player, the ball first lands at y below
			// 0, off the court, and the point goes to the machine.
			game.ball.throwFrom(-System.Math.PI / 2, 20, 6, new PosOnTerrain(5, 22), 1);
			while(game.ball.hitTheGround == 0)
				game.doTurn();
			Assert.True(game.ball.lastHitTheGroundAt.y < 0);
			Assert.Equal(new int[] {0, 1}, pointsOf(game));
		}
	}
}
