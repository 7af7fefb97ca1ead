using CuteTennis1.Games;
using CuteTennis1.Balls;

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
		
		public override void serve(Ball ball) {
			base.serve(ball);
		}
		
	}
}
