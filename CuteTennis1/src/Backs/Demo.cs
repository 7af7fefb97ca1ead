/*
 * Draws a match on the court without the score panel or pause mask, and ignores every mouse event;
 * it reuses Play's terrain, game, net position and inherited update. Layers go back to front:
 * crowd, terrain, dirt, top players, net, bottom players. The ball is slotted in at most once per
 * frame, guarded by its drawn flag.
 */
using CuteTennis1.Games;
using CuteTennis1.Displays;
using CuteTennis1.Objects;
using CuteTennis1.Players;

namespace CuteTennis1.Backs {
	class Demo:Play {
		private int cheeringFrame=0;

		public Demo(Game game, int terrainId) {
			screenLimits = new Display.Point[]{
				MainForm.display.getPoint(64,113),
				MainForm.display.getPoint(179,113),
				MainForm.display.getPoint(204,210),
				MainForm.display.getPoint(39,210)
			};
			this.game = game;
			this.terrain = Images.terrains[terrainId];
		}

		override public void draw(Display display) {
			// Counts 0 to 7, so during cheering each of the two crowd images stays for four
			// frames; otherwise image 0 is shown.
			cheeringFrame = (cheeringFrame+1) % 8;
				display.drawImage(
				Images.crowds[game.frames<game.cheeringUntil?cheeringFrame/4:0], 
				0, 0);

			// Cleared here so the checks below draw the ball at most once; Ball.draw sets it back
			// to true.
			game.ball.drawn = false;
			display.drawImage(terrain, 0, 84);
			foreach (Dirt dirt in game.dirts) {
				dirt.draw(display);
			}
			for (int i = 0; i < game.players.Length; i++) {
				if (game.players[i].position == Player.Orientation.top) {
					// first behind part of the net
					if (!game.ball.drawn
						&& game.ball.posOnTerrain.y < game.players[i].posOnTerrain.y) {
							// Before a top player the ball is drawn only inside these terrain
							// bounds. Beside the x range -0.14873 to 12.34139 it needs y above -2,
							// and within that range y above -5.5; otherwise it waits for a later
							// check.
							if(game.ball.posOnTerrain.x < -0.14873 && game.ball.posOnTerrain.y>-2.000
								|| game.ball.posOnTerrain.x > 12.34139 && game.ball.posOnTerrain.y>-2.000
								|| ((game.ball.posOnTerrain.x > -0.14873 && game.ball.posOnTerrain.x < 12.34139)
								&& game.ball.posOnTerrain.y>-5.5)){
								game.ball.draw(display);
							}
					}
					game.players[i].draw(display);
				}
			}

			// A ball still undrawn with y below 11.885 goes under the net image, so the net covers
			// it.
			if (!game.ball.drawn && game.ball.posOnTerrain.y < 11.885)
				game.ball.draw(display);

			// net
			display.drawImage(Images.net, netPosX, netPosY-Images.net.height);


			for (int i = 0; i < game.players.Length; i++) {
				if (game.players[i].position == Player.Orientation.bottom) {
					// A ball behind a bottom player (smaller y) is drawn first so the player
					// covers it.
					if (!game.ball.drawn
						&& game.ball.posOnTerrain.y < game.players[i].posOnTerrain.y)
						game.ball.draw(display);
					game.players[i].draw(display);
				}
			}
			// Last chance: a ball skipped by every check above is drawn on top.
			if (!game.ball.drawn)
				game.ball.draw(display);

		}
		override public void mouseDownAt(Display display, Display.Point pnt) {
		}

		override public void mouseMoveAt(Display display, Display.Point pnt) {
		}

		override public void mouseUpAt(Display display, Display.Point pnt) {
		}
	}
}
