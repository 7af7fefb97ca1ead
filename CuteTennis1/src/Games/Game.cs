/*
 * Holds the state every kind of match shares: the court in meters, the zones that judge bounces
 * and bound movement, the players and ball, and the frame counters that time waits, panels and
 * cheering. Subclasses call join from their constructors to link the players and ball back to this
 * game, and implement doTurn as the step run once per frame. getPosOnDisplay and getPosOnTerrain
 * convert between court meters and screen pixels through the trapezoid in back.screenLimits, so
 * back must be set before either is called.
 */
using System.Collections;
using CuteTennis1.Objects;
using CuteTennis1.Displays;
using CuteTennis1.Balls;
using CuteTennis1.Players;
using CuteTennis1.Backs;

namespace CuteTennis1.Games
{
	/// <summary>
	/// Summary description for Game.
	/// </summary>
	/// 
	public abstract class Game
	{
		public enum Difficulty : byte {easy=0,normal,hard,totp1};

		/// <summary>
		/// Court size in meters; x runs across the width and y along the length, with the net line
		/// at terrainHeight/2 = 11.885.
		/// </summary>
		public const double terrainWidth=10.97;
		public const double terrainHeight=23.77;

		public const double netHeightCenter=0.914;
		public const double netHeightSides=1.067;

		/// <summary>
		/// Applause lengths in seconds, which subclasses multiply by the frame rate: a normal cheer
		/// lasts minApplauseTimeNormal plus up to diffApplauseTimeNormal more, so 0.65 to 0.95 s.
		/// </summary>
		public const double minApplauseTimeNormal=0.65;
		public const double diffApplauseTimeNormal=0.30;

		public const double minApplauseTimeSpecial=1;

		public Back back;

		public bool paused;

		public Player[] players;
		public int gamesPlayed;

		public Ball ball;

		public PosOnTerrain[] realLimits;

		/// <summary>
		/// Counts doTurn calls; waitTo and the ...Until fields below are absolute frame numbers
		/// that the subclasses set relative to it.
		/// </summary>
		public long frames = 0;

		public long waitTo;

		public long showPanelUntil;
		public long cheeringUntil;

		public long showScoreUntil;

		public PointSystem.Base pointSys;

		public Images.panelsInd panelToShow;

		/// <summary>
		/// Index 0 and 1 follow the player's position enum cast to byte; each half's box sits on
		/// the far side of the net at terrainHeight/2, the mid-court line.
		/// </summary>
		public ZoneOnTerrain[] serveZone={new ZoneOnTerrain(
							      new PosOnTerrain(terrainWidth/2,terrainHeight/2),
							      new PosOnTerrain(terrainWidth*7/8,terrainHeight*10/13)
					      ),
						      new ZoneOnTerrain(
							      new PosOnTerrain(terrainWidth/8,terrainHeight*3/13),
							      new PosOnTerrain(terrainWidth/2,terrainHeight/2)
					      )};
		/// <summary>
		/// Zones a rally shot must land in, indexed by the hitter's position; each spans
		/// terrainWidth/8 to terrainWidth*7/8 across, about 1.371 m in from each sideline.
		/// </summary>
		public ZoneOnTerrain[] aimZone={new ZoneOnTerrain(
							     new PosOnTerrain(terrainWidth/8,terrainHeight/2),
							     new PosOnTerrain(terrainWidth*7/8,terrainHeight)
					     ),
						     new ZoneOnTerrain(
							     new PosOnTerrain(terrainWidth/8,0),
							     new PosOnTerrain(terrainWidth*7/8,terrainHeight/2)
					     )};

		/// <summary>
		/// One zone for each half, split at 11.885 = terrainHeight/2 and reaching 2.7425 m past
		/// each sideline (10.97 + 2.7425 = 13.7125).
		/// </summary>
		public ZoneOnTerrain[] moveZone={new ZoneOnTerrain(
							 new PosOnTerrain(-2.7425,-9.508),
							 new PosOnTerrain(13.7125,11.885))
						 ,
						 new ZoneOnTerrain(
							 new PosOnTerrain(-2.7425,11.885),
							 new PosOnTerrain(13.7125,33.278))};

		public Local curPlayer;

	
		/// <summary>
		/// Dirts due for deletion are gathered in dirtsToRemove and removed after the loop, because
		/// changing an ArrayList during foreach makes its enumerator throw.
		/// </summary>
		public ArrayList dirts=new ArrayList();
		public ArrayList dirtsToRemove=new ArrayList();


		public abstract void doTurn();

		public Game()
		{

		}

		/// <summary>
		/// Joins the players and a new ball, with its future ball, to this game.
		/// </summary>
		protected void join(Player[] players,Display display)
		{
			this.players=players;
			for(int i=0;i<players.Length;i++)
			{
				players[i].game=this;
			}
			ball=new Ball();
			ball.game=this;
			ball.futureBall=new FutureBall(ball);
			setLimits(display);
		}

		public void setLimits(Display display)
		{
			// A fixed 360 by 780 rectangle, listed corner by corner; the display argument does not
			// change it.
			realLimits=new PosOnTerrain[] {
						      new PosOnTerrain(0,0),
						      new PosOnTerrain(360,0),
						      new PosOnTerrain(360,780),
						      new PosOnTerrain(0,780),
					      };
		}

		public Display.Point getPosOnDisplay(Display display,PosOnTerrain posOnTerrain)
		{	
			// camberC is the fraction of the way down the court, 0 at y=0; camberS is how far this
			// row's left edge sits out from screenLimits[0].X, so each row is 2*camberS wider than
			// the top edge.
			double camberC=posOnTerrain.y/terrainHeight;
			double camberS=(back.screenLimits[0].X-back.screenLimits[3].X)*camberC;
			// Example with screenLimits[0]=(100,50), [1]=(300,50), [3]=(60,450) at the court
			// centre: camberC=0.5, camberS=20, x=80+240*0.5=200, y=50+0.5*400=250; the int casts
			// truncate.
			int x=(int)(back.screenLimits[0].X-camberS+(2*camberS+(back.screenLimits[1].X-back.screenLimits[0].X))
				*posOnTerrain.x/terrainWidth);
			int y=(int)(back.screenLimits[0].Y+posOnTerrain.y*(back.screenLimits[3].Y-back.screenLimits[0].Y)/terrainHeight);

			return display.getPoint(x,y);
		}

		public PosOnTerrain getPosOnTerrain(Display display,Display.Point posOnScreen)
		{
			// Inverts getPosOnDisplay: the screen row gives the fraction px, then that row's width
			// undoes the x scaling; the point (200,250) from the example gives px=0.5 and
			// x=120*10.97/240=5.485.
			double px=(double)(posOnScreen.Y-back.screenLimits[0].Y)/(back.screenLimits[3].Y-back.screenLimits[0].Y);
			double camberS=(back.screenLimits[0].X-back.screenLimits[3].X)*px;

			return new PosOnTerrain((posOnScreen.X+camberS-back.screenLimits[0].X)*terrainWidth/(2*camberS+(back.screenLimits[1].X-back.screenLimits[0].X)),
				px*terrainHeight);
		}

	
	}
}
