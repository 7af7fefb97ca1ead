/*
 * Main match screen: each frame paints crowd, terrain, dirt, players and ball in depth order, then
 * the net, the score panel and, while paused, a mask; a mouse up ends the pause. The ball is drawn
 * at most once per frame through its drawn flag, and drawOrNotBall can withhold it when its screen
 * point falls above a border line. The terrain and game come from the two-argument constructor, or
 * are set by subclasses that use the empty one.
 */
using CuteTennis1.Displays;
using CuteTennis1.Games;
using CuteTennis1.Objects;
using CuteTennis1.Players;
using CuteTennis1.PointSystem;

namespace CuteTennis1.Backs {
    public class Play : Back {
        public Display.Image terrain;
        public Game game;
        /// <summary>
        /// Centres the net on the width of terrain 0, whatever terrain is shown.
        /// </summary>
        public int netPosX = (Images.terrains[0].width - Images.net.width) / 2;
		public int netPosY = 161;
		public int widePanelX = 55;
		public int widePanelY = 281;
		/// <summary>
		/// Head positions for player 0 and player 1 on the score board.
		/// </summary>
		public int[] headsX = new int[] { 4, 189 };
		public int[] headsY = new int[] { 262, 262 };

		private int cheeringFrame = 0;

        public Play() {
			screenLimits = new Display.Point[] {
				MainForm.display.getPoint(64,113),
				MainForm.display.getPoint(179,113),
				MainForm.display.getPoint(204,210),
				MainForm.display.getPoint(39,210)
			};
        }

        public Play(Game game, int terrainId) {
			screenLimits = new Display.Point[]{
				MainForm.display.getPoint(64,113),
				MainForm.display.getPoint(179,113),
				MainForm.display.getPoint(204,210),
				MainForm.display.getPoint(39,210)
			};
			this.game = game;
            terrain = Images.terrains[terrainId];
        }


        override public void draw(Display display) {
			// Counts 0 to 5, so during cheering each crowd image lasts three frames.
			cheeringFrame = (cheeringFrame+1) % 6;
			display.drawImage(
				Images.crowds[game.frames<game.cheeringUntil?cheeringFrame/3:0], 
				0, 0);
            game.ball.drawn = false;
            display.drawImage(terrain, 0, 84);
            foreach(Dirt dirt in game.dirts) {
                dirt.draw(display);
            }
            for (int i = 0; i < game.players.Length; i++) {
                if(game.players[i].position == Player.Orientation.top) {
                    // A ball behind a top player (smaller y) is drawn first so the player covers
                    // it.
                    if(!game.ball.drawn 
                        && game.ball.posOnTerrain.y<game.players[i].posOnTerrain.y)
                            drawOrNotBall(display);
                    game.players[i].draw(display);
                }
            }

            // An undrawn ball with y below 11.885 is drawn before the net so the net covers it.
            if (!game.ball.drawn && game.ball.posOnTerrain.y < 11.885)
                drawOrNotBall(display);
            display.drawImage(Images.net, netPosX, netPosY-Images.net.height);

            for (int i = 0; i < game.players.Length; i++) {
                if(game.players[i].position == Player.Orientation.bottom) {
                    if (!game.ball.drawn 
                        && game.ball.posOnTerrain.y < game.players[i].posOnTerrain.y)
                            drawOrNotBall(display);
                    game.players[i].draw(display);
                }
            }
            // Last attempt; if drawOrNotBall declines here too, the ball is not shown this frame.
            if (!game.ball.drawn) drawOrNotBall(display);
            //panels, heads, score and lifes
            drawBottom(display);
			if (game.paused) {
				// The mask is centred on the primary screen's working area, not on the display
				// buffer.
				display.drawImage(
					Images.maskPaused,
					(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Images.maskPaused.width) / 2,
					 (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - Images.maskPaused.height) / 2);
			}
		}

        /// <summary>
        /// Draws the ball only when its screen point lies below a border made of five pieces; at or
        /// above it the ball stays hidden and drawn stays false. The integer divisions round toward
        /// zero. At x 30 the test is y - 105 &gt; -15, so y must exceed 90; from x 52 to 185 y must
        /// exceed 83; at x 240 y must exceed 177.
        /// </summary>
        private void drawOrNotBall(Display display ) {
            Display.Point pos = game.getPosOnDisplay(display
                , game.ball.posOnTerrain);
            if (pos.X < 8) {
                // -8 * x / 8 equals -x exactly, so here y must exceed 176 - x.
                if ((pos.Y - 176) > (-8 *pos.X/8)) {
                    game.ball.draw(display);
                }
            } else if (pos.X < 52) {
                if ((pos.Y - 105) > (-22 * pos.X/44)) {
                    game.ball.draw(display);
                }
            } else if (pos.X < 186) {
                if (pos.Y>83) {
                    game.ball.draw(display);
                }
            } else if (pos.X < 231) {
                if ((pos.Y - 83) > (22*(pos.X-186)/45)) {
                    game.ball.draw(display);
                }
            } else {
                if ((pos.Y - 168) > (8 * (pos.X-231)/8)) {
                    game.ball.draw(display);
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can replace the bottom area. Heads are placed by player index, so
        /// only players 0 and 1 have a position; a player with no head is skipped.
        /// </summary>
        virtual public void drawBottom(Display  display) {
            display.drawImage(Images.scoreBoard, 0, 256);

            for (int i = 0; i < game.players.Length; i++) {
                if(game.players[i].head != null)
                    display.drawImage(game.players[i].head, headsX[i], headsY[i]);
            }
            //panelDisplay
            if (game.showPanelUntil > game.frames) {
                display.drawImage(
                    Images.panelDisplays[(int)game.panelToShow], 
					widePanelX,
					widePanelY);
            } else {
                game.pointSys.draw(display);
            }
        }

        public override void update(Display display, Display.Rectangle rect) {
		}

        public override void mouseDownAt(Display display, Display.Point pnt) {
        }

        public override void mouseMoveAt(Display display, Display.Point pnt) {

		}

		/// <summary>
		/// Any mouse up ends the pause; otherwise clicks do nothing.
		/// </summary>
		public override void mouseUpAt(Display display, Display.Point pnt) {
			if (game.paused)
				game.paused = false;
		}
	}
}
