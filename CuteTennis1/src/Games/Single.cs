/*
 * Runs a two-player singles match scored by the complex point system, placing each player at spots
 * indexed by its court position. Each doTurn ages dirt and moves the ball; once waitTo has passed
 * it turns net touches and bounces into a scoring event and answers it with cheering, a panel, the
 * next serve or a change of server, raising won when the point system reports a winner. When
 * frames equals waitTo, the server serves as soon as it stands on its spot. readyPlayerToServe and
 * changeServer set nextServer and waitTo, which drive both steps.
 */
using System;
using CuteTennis1.Objects;
using CuteTennis1.Displays;
using CuteTennis1.Players;
using CuteTennis1.Balls;
using CuteTennis1.Sounds;

namespace CuteTennis1.Games
{
	/// <summary>
	/// Summary description for Single.
	/// </summary>
	///
	public class Single:Game
	{
		private Player nextServer=null;

		public delegate void GameEvent(Player player);

		public event GameEvent won;

		/// <summary>
		/// Serving spots lie a tenth of the court length outside each baseline; the waiting and
		/// pre-match spots lie the same distance inside it.
		/// </summary>
		private PosOnTerrain[] posServing={new PosOnTerrain(terrainWidth/6,-terrainHeight/10),
							  new PosOnTerrain(terrainWidth*5/6,terrainHeight*11/10)};
		private PosOnTerrain[] posWaitingForService={new PosOnTerrain(terrainWidth/6,terrainHeight/10),
								    new PosOnTerrain(terrainWidth*5/6,terrainHeight*9/10)};
		private PosOnTerrain[] posBeforeMatchStart={new PosOnTerrain(terrainWidth/6,terrainHeight/10),
								  new PosOnTerrain(terrainWidth*5/6,terrainHeight*9/10)};

		public Single(Human p1,Human p2,Display display,int gamesPerSet,int setsPerMatch)
		{	
			// curPlayer stays null when p1 is not Local.
			if(p1 is Local)
				curPlayer=(Local)p1;
			join(new Human[] {p1,p2},display);

			pointSys=new PointSystem.Complex(players,gamesPerSet,setsPerMatch);

			for(int i=0;i<players.Length;i++)
			{
				players[i].posOnTerrain=posBeforeMatchStart[(int)players[i].position];
				((Human)players[i]).destination=players[i].posOnTerrain;
			}

			// p1 serves first; instant is false, so the players walk to their spots and the serve
			// waits for the server to arrive.
			changeServer(p1,false);
		}


		public override void doTurn()
		{
			if(paused)return;

			foreach(Dirt dirt in dirts)
			{
				if(dirt.doTurnAndAskDelete(frames))
					dirtsToRemove.Add(dirt);
			}

			foreach(Dirt dirt in dirtsToRemove)
			{
				dirts.Remove(dirt);
			}
			dirtsToRemove.Clear();

	
			ball.doTurn();

			

			// Bounces and net touches are judged only after the wait set by readyPlayerToServe.
			if(frames>waitTo)
			{
				PointSystem.Base.ScoringEvents scored=PointSystem.Base.ScoringEvents.none;

				// Net ball: a first-hit touch counts as a failed serve, any other as a fault; a plain
				// fault is shown as net, while a won game, set or match keeps its own event.
				if(ball.hitTheNet)
				{
					if(ball.hitted==1)
						scored=((PointSystem.Complex)pointSys).failedServe(ball.lastHitBy);//fault
					else
						scored=pointSys.playerFault(ball.lastHitBy);//net

					if(scored==PointSystem.Base.ScoringEvents.fault)
						scored=PointSystem.Base.ScoringEvents.net;
				}
				else if(ball.hitTheGround==1)
				{
					// On the first bounce a serve (one hit) must land in the service box for the
					// server's position and any later shot in the aim zone; a good landing leaves
					// scored as none.
					if(ball.hitted==1)
					{
						if(!serveZone[(int)ball.lastHitBy.position].contains(ball.lastHitTheGroundAt))
							scored=((PointSystem.Complex)pointSys).failedServe(ball.lastHitBy);//fault
					}
					else if(ball.hitted>1 && !aimZone[(int)ball.lastHitBy.position].contains(ball.lastHitTheGroundAt))
						scored=pointSys.playerFault(ball.lastHitBy);//out
				}
				else if(ball.hitTheGround>=2)
				{
					// A second bounce gives the point to the last hitter; if the ball was hit only
					// once, ace replaces whatever playerScore returned.
					scored=pointSys.playerScore(ball.lastHitBy);
					if(ball.hitted==1)
					{
						scored=PointSystem.Base.ScoringEvents.ace;
					}
				}

				// A winner reported by the point system also enters here, even with no event this
				// frame.
				if(scored!=PointSystem.Base.ScoringEvents.none || pointSys.winner!=null)
				{
					// Special cheers last 1 to 1.3 s converted to frames.
					cheeringUntil=frames+(int)(MainForm.wantedFramesPerSec*(minApplauseTimeSpecial+diffApplauseTimeNormal*MainForm.random.NextDouble()));
					MainForm.soundPlayer.play(Sounds.Sounds.cheering);
					if(pointSys.winner!=null)
					{
						won(pointSys.winner);
					}
					else if(scored==PointSystem.Base.ScoringEvents.fault)
					{
						// After a fault, ace, net or plain point the same server serves again
						// after a fresh wait, and the panel shows for 30 frames.
						readyPlayerToServe(nextServer,false);
						panelToShow=Images.panelsInd.fault;
						showPanelUntil=frames+30;
					}
					else if(scored==PointSystem.Base.ScoringEvents.ace)
					{
						readyPlayerToServe(nextServer,false);
						panelToShow=Images.panelsInd.ace;
						showPanelUntil=frames+30;
					}
					else if(scored==PointSystem.Base.ScoringEvents.net)
					{
						readyPlayerToServe(nextServer,false);
						panelToShow=Images.panelsInd.net;
						showPanelUntil=frames+30;
					}
					else if(scored==PointSystem.Base.ScoringEvents.scored)
					{
						readyPlayerToServe(nextServer,false);
					}
					else if(scored==PointSystem.Base.ScoringEvents.winGame)
					{
						// A won game, set or match passes the serve to the other player; the score
						// stays up for 90 frames after a game and 150 after a set or match.
						changeServer();
						panelToShow=Images.panelsInd.game;
						showPanelUntil=frames+30;
						showScoreUntil=frames+90;
					}
					else if(scored==PointSystem.Base.ScoringEvents.winSet)
					{
						changeServer();
						panelToShow=Images.panelsInd.Set;
						showPanelUntil=frames+30;
						showScoreUntil=frames+150;
					}
					else if(scored==PointSystem.Base.ScoringEvents.winMatch)
					{
						changeServer();
						panelToShow=Images.panelsInd.match;
						showPanelUntil=frames+30;
						showScoreUntil=frames+150;
					}
				}
			}
			else if(waitTo==frames)//será agora
			{
				// The serve fires only with the server exactly on its spot; otherwise waitTo moves
				// up one frame so this branch is checked again next frame, and hitting and scoring
				// stay off meanwhile.
				if(isOnServePosition(nextServer))
				{
					nextServer.serve(ball);
				}
				else
					waitTo++;//hold
			}
						
	
			for(int i=0;i<players.Length;i++)
			{
				players[i].doTurn();

				if(frames<=waitTo)continue;
				// Unlike practice, any player swinging or serving may hit, but never twice in a
				// row.
				if(players[i].hitting || players[i].serving)
				{
					if(ball.lastHitBy==players[i])
						continue;
					Player.HitTypes hitType=players[i].tryToHitBall(ball);
					if(hitType!=Player.HitTypes.nothing)
					{
						players[i].hit(ball,hitType);
						for(int j=0;j<players.Length;j++)
						{
							if(i==j)continue;
							players[j].reactToHit(players[i],ball);
						}
					}
				}
			}
			frames++;
			
		}


		/// <summary>
		/// Hands the serve to whoever is not nextServer and starts that player's serve turn in the
		/// point system.
		/// </summary>
		public void changeServer()
		{
			((PointSystem.Complex)pointSys).beginServeTurn(otherPlayerThan(nextServer));
			readyPlayerToServe(otherPlayerThan(nextServer),false);
		}

		public void changeServer(Player server,bool instant)
		{
			((PointSystem.Complex)pointSys).beginServeTurn(server);
			readyPlayerToServe(server,instant);
		}

		/// <summary>
		/// Returns the first player that is not the given one, which is the opponent in a
		/// two-player game; null only if every entry equals it.
		/// </summary>
		public Player otherPlayerThan(Player player)
		{
			for(int i=0;i<players.Length;i++)
			{
				if(players[i]!=player)
					return players[i];
			}
			return null;
		}

		/// <summary>
		/// Sends the server to its serving spot and the other player to wait for the service,
		/// aims the serve inside the service box and serves once the wait is over.
		/// </summary>
		private void readyPlayerToServe(Player server,bool instant)
		{
			// nextServer is set here and read later by isOnServePosition and doTurn.
			nextServer=server;
			Human receiver=(Human)otherPlayerThan(server);
			((Human)server).destination=posServing[(int)server.position];
			receiver.destination=posWaitingForService[(int)receiver.position];
			// instant places both players at once; otherwise they move toward their destinations.
			if(instant)
			{
				server.posOnTerrain=((Human)server).destination;
				receiver.posOnTerrain=receiver.destination;
			}
			// Aims away from the edges of the box, as the ball lands a little off its aim.
			ZoneOnTerrain box=serveZone[(int)server.position];
			// Each coordinate falls in the middle 60% of the box: left + width*(0.2 to 0.8), so a
			// 4 m wide box gives 0.8 to 3.2 m in from its left edge.
			server.aim=new PosOnTerrain(box.left+box.width*(0.2+0.6*MainForm.random.NextDouble()),
				box.top+box.height*(0.2+0.6*MainForm.random.NextDouble()));
			server.nextHitType=Ball.HitType.serve;
			// The serve can happen no sooner than one second's worth of frames from now.
			waitTo=frames+MainForm.wantedFramesPerSec;
		}

		private bool isOnServePosition(Player player)
		{
			if(player==nextServer)
			{
				// Both coordinates must match exactly, so movement has to land the player
				// precisely on the spot.
				if(posServing[(int)player.position].x==player.posOnTerrain.x &&
					posServing[(int)player.position].y==player.posOnTerrain.y)
					return true;
			}
			else
			{
				if(posWaitingForService[(int)player.position].x==player.posOnTerrain.x &&
					posWaitingForService[(int)player.position].y==player.posOnTerrain.y)
					return true;
			}
		
			return false;
		}

	}
}
