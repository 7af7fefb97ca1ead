using CuteTennis1.Games;
using CuteTennis1.Balls;
using CuteTennis1.Objects;

namespace CuteTennis1.Players {
	public class Computer: Human {
		public Game.Difficulty difficulty;
		
		//reaction time
		private int framesToReactMin = 5, framesToReactDiff = 12;

		/// <summary>
		/// This constructor does not randomise framesOnState, so it keeps its initial 10.
		/// </summary>
		public Computer(Characters character, Orientation position, Game.Difficulty difficulty) {
			this.character = character; this.position = position; this.difficulty = difficulty;
			// Harder levels react sooner: the delay is framesToReactMin plus random
			// 0..framesToReactDiff-1 frames, so easy waits 10–25 frames and hard 2–9.
			switch(difficulty) {
				case Game.Difficulty.easy:
					runningSpeed = 3.5; framesToReactMin = 10; framesToReactDiff = 16;
					break;
				case Game.Difficulty.normal:
					runningSpeed = 4.7; framesToReactMin = 5; framesToReactDiff = 12;					
					break;
				case Game.Difficulty.hard:
					runningSpeed = 6.0; framesToReactMin = 2; framesToReactDiff = 8;					
					break;					
			}
			destination = posOnTerrain;
			sprites = Images.characterSprites[(byte)character];
			head = Images.characterPic[(byte)character];
			imageRectangles = Images.characterSpritesRect[(byte)character];
			characterSpritesCenter = Images.characterSpritesCenter[(byte)character];
		}
		
		public long reactToHitAt = -1;
		
		public override void reactToHit(Player hitter, Ball ball) {
			base.reactToHit(hitter, ball);
			// Frame at or after which the computer starts reacting to the hit.
			reactToHitAt = game.frames + framesToReactMin + MainForm.random.Next(framesToReactDiff);
		}
		
		/// <summary>
		/// While the ball is in play: once it has reacted to the other's hit, runs to where the
		/// ball will cross its line and swings when the ball comes within reach; after its own
		/// hit it goes back toward the middle of its baseline.
		/// </summary>
		public override void doTurn() {
			Ball ball = game.ball;
			if(game.frames > game.waitTo && ball.lastHitBy == this)
				goTo(Game.terrainWidth / 2, position == Orientation.top ? 0 : Game.terrainHeight);
			else if(game.frames > game.waitTo && ball.lastHitBy != null && game.frames >= reactToHitAt) {
				// Where the ball will cross this player's line, if it is coming this way.
				double toX = ball.posOnTerrain.x;
				double timeToCross = ball.speedY == 0 ? 0 : (posOnTerrain.y - ball.posOnTerrain.y) / ball.speedY;
				if(timeToCross > 0)
					toX += ball.speedX * timeToCross;
				goTo(toX, posOnTerrain.y);
				if(!hitting && tryToHitBall(ball.futureBall) != HitTypes.nothing) {
					ZoneOnTerrain zone = game.aimZone[(byte)position];
					aim = new PosOnTerrain(zone.left + zone.width * MainForm.random.NextDouble(),
						zone.top + zone.height * (0.25 + 0.5 * MainForm.random.NextDouble()));
					int stroke = MainForm.random.Next(6);
					nextHitType = stroke == 0 ? Ball.HitType.lob : stroke == 1 ? Ball.HitType.slice : Ball.HitType.normal;
					hitting = true;
				}
			}
			base.doTurn();
		}

		public override void serve(Ball ball) {
			base.serve(ball);
		}
		
	}
}
