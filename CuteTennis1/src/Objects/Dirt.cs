/*
 * A single dust pixel kicked up at a player's or ball's spot on screen. It gets a random sideways
 * drift, an upward push and a sandy color. Each frame it rises, slows, falls back to a floor near
 * its start and rests there until its removal frame.
 */
using CuteTennis1.Displays;
using CuteTennis1.Players;

namespace CuteTennis1.Objects
{
	/// <summary>
	/// Summary description for Dirt.
	/// </summary>
	public class Dirt
	{
		const double maxHorMovePerFrame = 0.7;
		const double maxVerMovePerFrame = 1;
		const double verSpeedLossPerFrame = 0.1;
		const int minFrames = 10;
		const int diffFrames = 20;
		const int maxVerAddedFrame = 3;

		Display.Color color;
		Display.Point dispPos;
		/// <summary>
		/// Positions are kept as doubles and truncated into dispPos for drawing, so sub-pixel drift
		/// accumulates.
		/// </summary>
		double horMovePerFrame, verMovePerFrame, verMin, realPosHor, realPosVer;
		public long deleteAtFrame;


		public Dirt(Display display, Player player)
		{
			this.dispPos = player.game.getPosOnDisplay(display, player.posOnTerrain);
			realPosHor = this.dispPos.X;
			realPosVer = this.dispPos.Y;
			// Sideways drift is within -0.7..0.7 pixels per frame and upward speed within 0..1;
			// lifetime is 10 to 29 frames.
			this.horMovePerFrame = (MainForm.random.NextDouble() * 2 - 1) * maxHorMovePerFrame;
			this.verMovePerFrame = (MainForm.random.NextDouble() * maxVerMovePerFrame);
			// The resting floor is the start y offset by -3 to +2 pixels.
			verMin = dispPos.Y + MainForm.random.Next(maxVerAddedFrame * 2) - maxVerAddedFrame;
			deleteAtFrame = player.game.frames + minFrames + MainForm.random.Next(diffFrames);
			color = display.getColor((byte)(205 + MainForm.random.Next(30)), (byte)(175 + MainForm.random.Next(30)), (byte)(135 + MainForm.random.Next(30)));
		}

		public Dirt(Display display, Balls.Ball ball)
		{
			this.dispPos = ball.game.getPosOnDisplay(display, ball.posOnTerrain);
			realPosHor = this.dispPos.X;
			realPosVer = this.dispPos.Y;
			// Ball dirt drifts up to twice as far sideways and rises up to 1.5 pixels per frame.
			this.horMovePerFrame = (MainForm.random.NextDouble() * 2 - 1) * 2 * maxHorMovePerFrame;
			this.verMovePerFrame = (MainForm.random.NextDouble() * (maxVerMovePerFrame * 1.5));
			verMin = dispPos.Y + MainForm.random.Next(maxVerAddedFrame * 2) - maxVerAddedFrame;
			deleteAtFrame = ball.game.frames + minFrames + MainForm.random.Next(diffFrames);
			color = display.getColor((byte)(205 + MainForm.random.Next(30)), (byte)(175 + MainForm.random.Next(30)), (byte)(135 + MainForm.random.Next(30)));
		}


		/// <returns>
		/// True if should be deleted
		/// </returns>
		public bool doTurnAndAskDelete(long frame)
		{
			if (frame == deleteAtFrame)
				return true;
                
			// Moves while still rising or until it falls back to verMin. For example, an upward
			// speed of 0.35 moves up 0.25, 0.15 and 0.05, then down 0.05, 0.15 and so on.
			if (verMovePerFrame > 0 || realPosVer < verMin)
			{
				verMovePerFrame -= verSpeedLossPerFrame;
				dispPos.Y = (int)(realPosVer -= verMovePerFrame);
				dispPos.X = (int)(realPosHor += horMovePerFrame);
			}

			return false;
		}

		public void draw(Display display)
		{
			display.drawPixel(dispPos.X, dispPos.Y, color);
		}
	}
}
