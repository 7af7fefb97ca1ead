using CuteTennis1.Displays;
using CuteTennis1.Games;
using CuteTennis1.Balls;

namespace CuteTennis1.Players {
	public class Machine: Player {
		public Display.Image sprites; public Display.Rectangle[] imageRectangles;
		public Display.Point[] characterSpritesCenter;
		public enum AimsAt: byte { player, awayFromPlayer, random }; public AimsAt aimsAt;
		/// <summary>
		/// Each sprite is held for 5 frames and the sequence loops. stateSprites is indexed by
		/// State, and must be assigned before draw is called.
		/// </summary>
		private int currentSprite {get {return stateSprites[(byte)state][(int)((framesOnState / 5) % stateSprites[(byte)state].Length)];}}
		public enum State: byte { waiting, throwing }; private State state;
		public long inStateUntil, framesOnState;
		public int[][] stateSprites;
		public override void draw(Display display) {
			Display.Point at = game.getPosOnDisplay(display, posOnTerrain);
			display.drawImage(sprites, at.X - characterSpritesCenter[currentSprite].X, at.Y - characterSpritesCenter[currentSprite].Y, imageRectangles[currentSprite]);
		}
		public override void doTurn() {
			// When a throw's time runs out, it returns to waiting and resets the animation. The
			// frame counter is not advanced on that turn.
			if(state != State.waiting && inStateUntil <= game.frames)
				{state = State.waiting; framesOnState = 0; return;}
			framesOnState++;
		}
		/// <summary>
		/// The machine never swings at the ball.
		/// </summary>
		public override void hit(Ball ball, HitTypes type) {}

		public override void reactToHit(Player hitter, Ball ball) {
			base.reactToHit(hitter, ball);
		}

	}
}
