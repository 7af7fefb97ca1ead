using System;
using CuteTennis1.Displays;
using CuteTennis1.Objects;
using CuteTennis1.Games;
using CuteTennis1.Balls;

namespace CuteTennis1.Players {
	public class Machine: Player {
		public Display.Image sprites; public Display.Rectangle[] imageRectangles;
		public Display.Point[] characterSpritesCenter;
		public enum AimsAt: byte { player, awayFromPlayer, random }; public AimsAt aimsAt;
		/// <summary>
		/// Each sprite is held for MainForm.framesPerSprite frames and the sequence loops. stateSprites is indexed by
		/// State, and must be assigned before draw is called.
		/// </summary>
		private int currentSprite {get {return stateSprites[(byte)state][(int)((framesOnState / MainForm.framesPerSprite) % stateSprites[(byte)state].Length)];}}
		public enum State: byte { waiting, throwing }; private State state;
		public long inStateUntil, framesOnState;
		public int[][] stateSprites;
		public Machine(Orientation position) {
			this.position = position;
			// In the middle, behind its baseline.
			posOnTerrain = new PosOnTerrain(Game.terrainWidth / 2, position == Orientation.top ? -1.5 : Game.terrainHeight + 1.5);
			sprites = Images.machineSprites;
			imageRectangles = Images.machineSpritesRect;
			characterSpritesCenter = Images.machineSpritesCenter;
			stateSprites = new int[][] {
				new int[] {(int)Images.MachineSpritesInd.waiting},
				new int[] {(int)Images.MachineSpritesInd.throwing0, (int)Images.MachineSpritesInd.throwing1}};
		}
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
		/// Throws the ball so that it lands inside the aim zone: at the player, away from it or
		/// anywhere, as aimsAt says.
		/// </summary>
		public override void serve(Ball ball) {
			state = State.throwing; framesOnState = 0; inStateUntil = game.frames + 10;
			MainForm.soundPlayer.play(Sounds.Sounds.machineThrow);
			ball.lastHitBy = this;
			ZoneOnTerrain zone = game.aimZone[(byte)position];
			double x = zone.left + zone.width * MainForm.random.NextDouble(), playerX = game.curPlayer.posOnTerrain.x;
			if(aimsAt == AimsAt.player) x = playerX;
			else if(aimsAt == AimsAt.awayFromPlayer) x = zone.left + zone.right - playerX;
			x = Math.Max(zone.left + 0.5, Math.Min(zone.right - 0.5, x));
			double y = zone.top + zone.height * (0.4 + 0.5 * MainForm.random.NextDouble());
			// Thrown up at speedVer from one metre high, it flies this long before it lands.
			const double speedVer = 4, altitude = 1;
			double flight = (speedVer + Math.Sqrt(speedVer * speedVer + 2 * Ball.gravity * altitude)) / Ball.gravity;
			double dx = x - posOnTerrain.x, dy = y - posOnTerrain.y;
			ball.throwFrom(Math.Atan2(dy, dx), Math.Sqrt(dx * dx + dy * dy) / flight, speedVer, posOnTerrain, altitude);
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
