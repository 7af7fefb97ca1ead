/*
 * Animates a court player from a character's sprite sheet and moves it. Each frame, doTurn steps
 * the position toward destination and advances framesOnState, which currentSprite uses to pick a
 * frame of the current state. hit and serve set an active state that lasts until frame
 * inStateUntil. Until then, state reports that active state and canMove holds the player still.
 * After it, the running or waiting state that doTurn sets takes over.
 */
using System;
using CuteTennis1.Displays;
using CuteTennis1.Games;
using CuteTennis1.Balls;
using CuteTennis1.Objects;

namespace CuteTennis1.Players {
	//HUMAN
	public class Human: Player {
		public enum Characters: byte { bullet, cheeky }
		
		/// <summary>
		/// The order of these values must match the inner arrays of stateSprites, which are indexed
		/// by them.
		/// </summary>
		public enum State: byte { runningRight, runningLeft, waiting, hittingTop, hittingRight, hittingLeft,
			diveHittingRight, diveHittingLeft, serving, totp1
		}
		
		public Display.Image sprites; public Display.Rectangle[] imageRectangles;
		public Display.Point[] characterSpritesCenter;
		public Characters character; public int hitPower, hitAccuracy;
		
		//for runback
		public const double movePerFrame = 0.2;
		public double runningSpeed = 6.0;
		public PosOnTerrain destination;
		public State activeState, passiveState;
		
		/// <summary>
		/// framesOnState selects the sprite frame, and inStateUntil is the frame count up to which
		/// activeState is shown.
		/// </summary>
		public long inStateUntil = -1, framesOnState = 10;

		/// <summary>
		/// Indexed as [position][state][step]. The inner arrays follow the order of State, so
		/// hittingTop reuses the serve frames. The waiting row doubles each entry so that each pose
		/// is held twice as long.
		/// </summary>
		public int[][][] stateSprites = new int[][][] {
			new int[][] {//sprite left
				new int[] {(int)Images.PlayersSpritesInd.runRight0, (int)Images.PlayersSpritesInd.runRight1},
				new int[] {(int)Images.PlayersSpritesInd.runLeft0, (int)Images.PlayersSpritesInd.runLeft1},
				new int[] {(int)Images.PlayersSpritesInd.upWaiting1, (int)Images.PlayersSpritesInd.upWaiting1, (int)Images.PlayersSpritesInd.upWaiting0, (int)Images.PlayersSpritesInd.upWaiting0, (int)Images.PlayersSpritesInd.upWaiting2, (int)Images.PlayersSpritesInd.upWaiting2, (int)Images.PlayersSpritesInd.upWaiting0, (int)Images.PlayersSpritesInd.upWaiting0},
				new int[] {(int)Images.PlayersSpritesInd.upServe0, (int)Images.PlayersSpritesInd.upServe1, (int)Images.PlayersSpritesInd.upServe2},
				new int[] {(int)Images.PlayersSpritesInd.upHitRight0, (int)Images.PlayersSpritesInd.upHitRight1, (int)Images.PlayersSpritesInd.upHitRight2},
				new int[] {(int)Images.PlayersSpritesInd.upHitLeft0, (int)Images.PlayersSpritesInd.upHitLeft1, (int)Images.PlayersSpritesInd.upHitLeft2},
				new int[] {(int)Images.PlayersSpritesInd.groundHitRight},
				new int[] {(int)Images.PlayersSpritesInd.droundHitLeft},
				new int[] {(int)Images.PlayersSpritesInd.upServe0, (int)Images.PlayersSpritesInd.upServe1, (int)Images.PlayersSpritesInd.upServe1, (int)Images.PlayersSpritesInd.upServe1, (int)Images.PlayersSpritesInd.upServe1, (int)Images.PlayersSpritesInd.upServe2},
			},
			new int[][] {//sprite right
				new int[] {(int)Images.PlayersSpritesInd.runRight0, (int)Images.PlayersSpritesInd.runRight1},
				new int[] {(int)Images.PlayersSpritesInd.runLeft0, (int)Images.PlayersSpritesInd.runLeft1},
				new int[] {(int)Images.PlayersSpritesInd.downWaiting1, (int)Images.PlayersSpritesInd.downWaiting1, (int)Images.PlayersSpritesInd.downWaiting0, (int)Images.PlayersSpritesInd.downWaiting0, (int)Images.PlayersSpritesInd.downWaiting2, (int)Images.PlayersSpritesInd.downWaiting2, (int)Images.PlayersSpritesInd.downWaiting0, (int)Images.PlayersSpritesInd.downWaiting0},
				new int[] {(int)Images.PlayersSpritesInd.downServe0, (int)Images.PlayersSpritesInd.downServe1, (int)Images.PlayersSpritesInd.downServe2},
				new int[] {(int)Images.PlayersSpritesInd.downHitRight0, (int)Images.PlayersSpritesInd.downHitRight1, (int)Images.PlayersSpritesInd.downHitRight2},
				new int[] {(int)Images.PlayersSpritesInd.downHitLeft0, (int)Images.PlayersSpritesInd.downHitLeft1, (int)Images.PlayersSpritesInd.downHitLeft2},
				new int[] {(int)Images.PlayersSpritesInd.groundHitRight},
				new int[] {(int)Images.PlayersSpritesInd.droundHitLeft},
				new int[] {(int)Images.PlayersSpritesInd.downServe0, (int)Images.PlayersSpritesInd.downServe1, (int)Images.PlayersSpritesInd.downServe1, (int)Images.PlayersSpritesInd.downServe1, (int)Images.PlayersSpritesInd.downServe1, (int)Images.PlayersSpritesInd.downServe2},
			},
		};
		
		public Human() {}
		public Human(Characters character, Orientation position) {
			this.character = character; this.position = position; destination = posOnTerrain;
			sprites = Images.characterSprites[(byte)character];
			head = Images.characterPic[(byte)character];
			imageRectangles = Images.characterSpritesRect[(byte)character];
			characterSpritesCenter = Images.characterSpritesCenter[(byte)character];
			// A random start from 0 to 14 keeps the players' idle animations out of step.
			framesOnState = MainForm.random.Next(15);
		}
		
		private int currentSprite {
			get {
				// Each sprite index is held for MainForm.framesPerSprite (5) frames and the sequence loops.
				// With 3 sprites, framesOnState 12 gives 12/5 = 2, so the third sprite.
				return stateSprites[(byte)position][(byte)state][(int)((framesOnState / MainForm.framesPerSprite) % stateSprites[(byte)position][(byte)state].Length)];
			}
		}
		
		public State state {
			get {
				// The test is strictly less than, so at the frame equal to inStateUntil the
				// passive state already shows.
				if(game.frames < inStateUntil) {
					return activeState;
				}
				return passiveState;
			}
		}
		
		public override void draw(Display display) {
			// Subtracting the sprite's center offset puts that point, not the image's corner, on
			// the player's screen position.
			int sprite = currentSprite; Display.Point at = game.getPosOnDisplay(display, posOnTerrain);
			display.drawImage(sprites, at.X - characterSpritesCenter[sprite].X, at.Y - characterSpritesCenter[sprite].Y,
				imageRectangles[sprite]);
		}
		
		public override void doTurn() {
			// The player moves only while canMove allows it and it is not yet at the destination;
			// otherwise it shows as waiting.
			if(canMove && (destination.x != posOnTerrain.x || destination.y != posOnTerrain.y)) {//run towards destination
				// A purely vertical move counts as running right.
				if(posOnTerrain.x > destination.x)
					passiveState = State.runningLeft;
				else
					passiveState = State.runningRight;
				double angle = Math.Atan2(destination.y - posOnTerrain.y, destination.x - posOnTerrain.x);
				double distToDest = Math.Sqrt(Math.Pow(destination.x - posOnTerrain.x, 2) + Math.Pow(destination.y - posOnTerrain.y, 2));
				//move at 'movePerFrame'
				if(distToDest < movePerFrame) {
					posOnTerrain = destination;
				}
				else {
					// For example, a destination 3 units to the right gives angle 0, so x grows by
					// 0.2 each frame until it is within 0.2.
					posOnTerrain.x += Math.Cos(angle) * movePerFrame; posOnTerrain.y += Math.Sin(angle) * movePerFrame;
				}
				// A dirt mark is added for every frame the player moves.
				game.dirts.Add(new Objects.Dirt(MainForm.display, this));
			}
			else passiveState = State.waiting;
			// This counts every turn, moving or not, so the waiting and running animations keep
			// cycling.
			framesOnState++;
		}
		
		public override void hit(Ball ball, HitTypes type) {
			// Any hit ends the serve, which lets canMove become true again.
			serving = false;
			// A new swing starts only once the frame count is strictly past the end of the last
			// one.
			if(game.frames > inStateUntil) {//only if not already hitting
				// Reach is tested against the game's ball at its predicted future position, not
				// against the ball parameter.
				HitTypes hitwhat = tryToHitBall(game.ball.futureBall);
				if(hitwhat != HitTypes.nothing) {
					hitting = true;
					switch(hitwhat) {
						case HitTypes.top: activeState = State.hittingTop; break;
						case HitTypes.left: activeState = State.hittingLeft; break;
						case HitTypes.right: activeState = State.hittingRight; break;
						case HitTypes.diveLeft: activeState = State.diveHittingLeft; break;
						case HitTypes.diveRight: activeState = State.diveHittingRight; break;
					}
					// Starting at framesPerSprite skips the first sprite of the swing (5/5 = 1) for the 10
					// frames the swing lasts.
					framesOnState = MainForm.framesPerSprite;
					inStateUntil = game.frames + 10;
				}
			}
			// The ball is told about the hit whether or not a swing animation started.
			ball.playerHit(this, type);
		}
		
		/// <summary>
		/// Sets the destination to x, y, kept inside this player's move zone.
		/// </summary>
		protected void goTo(double x, double y) {
			// For example, in a zone from 0 to 10 across, x 12 becomes 10 and x -1 becomes 0; y is
			// clamped the same way.
			ZoneOnTerrain zone = game.moveZone[(byte)position];
			destination = new PosOnTerrain(Math.Max(zone.left, Math.Min(zone.right, x)), Math.Max(zone.top, Math.Min(zone.bottom, y)));
		}
		
		public override void serve(Ball ball) {
			hitting = true; serving = true;
			activeState = State.serving; framesOnState = 0;
			// The serve lasts one pass of its six sprites, framesPerSprite frames each. Both
			// positions have six, so row 0 gives the length for either position.
			inStateUntil = game.frames + MainForm.framesPerSprite * stateSprites[0][(byte)activeState].Length;
			//give some time to throw ball up
			ball.playerPreServe(this);
		}
		
		public override void reactToHit(Player hitter, Ball ball) {
			base.reactToHit(hitter, ball);
		}

		/// <summary>
		/// Movement is blocked during any active state and for the whole serve, until hit clears
		/// serving.
		/// </summary>
		public bool canMove {get {return (game.frames >= inStateUntil) && !serving;}}
	}
}
