/*
 * Base for every player on the court, holding orientation, aim and hit timing. It decides from a
 * ball's position, altitude and sideways offset which stroke, if any, can reach it. tryToHitBall
 * checks whether the ball crosses the player's line soon and picks a top, side or dive stroke,
 * while forceHitFutureBall picks one without range limits. The terrain properties report whether
 * the player stands near the back or front of its half.
 */
using System;
using CuteTennis1.Balls;
using CuteTennis1.Displays;
using CuteTennis1.Objects;
using CuteTennis1.Games;

namespace CuteTennis1.Players
{
	public abstract class Player : RealObject
	{
		#region Variables

		public string name;
		public enum Orientation : byte {top, bottom};
		public Orientation position;
		public Ball.HitType nextHitType;
		public Display.Image head;
		public double height = 1.5;
		/// <summary>
		/// Altitude and sideways reach limits for the three stroke kinds; a dive reaches farthest
		/// but only for low balls.
		/// </summary>
		double topHeight = 1.8, normalHeight = 1.5, diveHeight = 0.8;
		double topRange = 0.5, normalRange = 1.3, diveRange = 2.3;
		public bool serving;
		public long hittingUntil;
		/// <summary>
		/// Setting any value starts a 28-frame hit, which reads true until game.frames reaches that
		/// mark.
		/// </summary>
		public bool hitting
		{
			get
			{
				return this.hittingUntil > this.game.frames;
			}
			set
			{
				this.hittingUntil = this.game.frames + 28;
			}
		}
		public PosOnTerrain aim;
		bool ballPassedBy;

		#endregion
        
		#region Construction And Destruction

		public Player() : base()
		{
		}
		
		#endregion
                
		#region Methods

		public abstract void doTurn();

		public abstract void serve(Ball ball);

		public abstract void hit(Ball ball, Player.HitTypes type);
        
		
		public virtual void reactToHit(Player player, Ball ball)
		{
			ballPassedBy = false;
		}

		public enum HitTypes : byte {nothing, top, left, right, diveLeft, diveRight};

		/// <summary>
		/// Like the choice in tryToHitBall but without range limits: a ball above normal height is
		/// always a top shot, and any other is a side stroke or a dive.
		/// </summary>
		public HitTypes forceHitFutureBall(FutureBall ball)
		{
			double diff = ball.posOnTerrain.x - posOnTerrain.x;
			if(ball.altitude > normalHeight)
				return HitTypes.top;
			if(diff > 0)
			{
				if(diff < normalRange)
					return HitTypes.right;
				else
					return HitTypes.diveRight;
			}
			else
			{
				if(-1 * diff < normalRange)
					return HitTypes.left;
				else
					return HitTypes.diveLeft;
			}
		}

		public HitTypes tryToHitBall(Ball ball)
		{
			// Ball y about three frames ahead (speedY * 3 / 30). The player can hit only when its
			// own y lies between the current and that position, on the side that matches its
			// orientation.
			double ballnextPosY = ball.posOnTerrain.y + this.game.ball.speedY * 3d / MainForm.wantedFramesPerSec;
			if(position == Orientation.bottom ? posOnTerrain.y >= ball.posOnTerrain.y && posOnTerrain.y <= ballnextPosY : posOnTerrain.y <= ball.posOnTerrain.y && posOnTerrain.y >= ballnextPosY)
			{
				// A server waits until the ball has started falling.
				if(!serving || ball.speedZ < 0)
				{
					// Real balls mark that the ball reached the player; reactToHit clears the
					// mark.
					if (!(ball is FutureBall))
						this.ballPassedBy = true;
					double diff = ball.posOnTerrain.x - posOnTerrain.x;
					if(ball.altitude > normalHeight)
					{
						if(ball.altitude < topHeight && Math.Abs(diff) < topRange)
							return HitTypes.top;
					}
					else
					{
						if(diff > 0)
						{
							if(diff < normalRange)
								return HitTypes.right;
							else if((diff < diveRange && ball.altitude < diveHeight) || (ball is FutureBall && diff < diveRange * 2 && ball.altitude < diveHeight *2))
								return HitTypes.diveRight;
						}
						else
						{
							if(-1 * diff < normalRange)
								return HitTypes.left;
							else if((-1 * diff < diveRange && ball.altitude < diveHeight) || (ball is FutureBall && -1 * diff < diveRange * 2 && ball.altitude < diveHeight *2))
								return HitTypes.diveLeft;
						}
					}
				}
			}

			return HitTypes.nothing;
		}

		public bool atBackOfTerrain
		{
			get
			{
				// Back means the outer seventh of the terrain at the player's end, mirrored for
				// top and bottom.
				return position == Orientation.bottom && posOnTerrain.y > Game.terrainHeight*6/7 || position == Orientation.top && posOnTerrain.y < Game.terrainHeight/7;
			}
		}

		public bool atFrontOfTerrain
		{
			get
			{
				return position == Orientation.bottom && posOnTerrain.y < 17.8275d || position == Orientation.top && posOnTerrain.y > 5.9425d;
			}
		}

		#endregion
	}
}
