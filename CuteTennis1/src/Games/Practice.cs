/*
 * Runs a practice session in which the local player returns balls served by a machine, earning a
 * point for each good return. Each doTurn ages dirt marks, moves the ball, judges its first and
 * second bounce, then lets the players move and try to hit. pointMade keeps one rally from being
 * scored twice, and readyMachineToServe clears it and starts the next ball after the second
 * bounce.
 */
using CuteTennis1.Objects;
using CuteTennis1.Displays;
using CuteTennis1.Players;
using CuteTennis1.Sounds;


namespace CuteTennis1.Games
{
	/// <summary>
	/// Summary description for Practice.
	/// </summary>
	/// 
	public class Practice:Game
	{
		private Machine machine;
		private bool pointMade;


		public Practice()
		{
			
		}

		/// <summary>
		/// The local player at the middle of the bottom baseline against the ball machine, with
		/// the points counted one by one.
		/// </summary>
		public Practice(Local player, Machine machine, Display display)
		{
			curPlayer=player;
			this.machine=machine;
			join(new Player[] {player,machine},display);

			pointSys=new PointSystem.Simple(players);

			player.posOnTerrain=new PosOnTerrain(terrainWidth/2,terrainHeight);
			player.destination=player.posOnTerrain;
			readyMachineToServe();
		}

		/// <summary>
		/// These fields hide Game's serveZone and aimZone inside Practice, so doTurn reads these
		/// copies, which hold the same zones.
		/// </summary>
		public ZoneOnTerrain[] serveZone={new ZoneOnTerrain(
							      new PosOnTerrain(terrainWidth/2,terrainHeight/2),
							      new PosOnTerrain(terrainWidth*7/8,terrainHeight*10/13)
					      ),
						      new ZoneOnTerrain(
							      new PosOnTerrain(terrainWidth/8,terrainHeight*3/13),
							      new PosOnTerrain(terrainWidth/2,terrainHeight/2)
					      )};
		public ZoneOnTerrain[] aimZone={new ZoneOnTerrain(
							     new PosOnTerrain(terrainWidth/8,terrainHeight/2),
							     new PosOnTerrain(terrainWidth*7/8,terrainHeight)
					     ),
						     new ZoneOnTerrain(
							     new PosOnTerrain(terrainWidth/8,0),
							     new PosOnTerrain(terrainWidth*7/8,terrainHeight/2)
					     )};

		public void readyMachineToServe()
		{
			pointMade=false;
			machine.serve(ball);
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

			// First bounce: outside the hitter's aim zone is a fault; inside, it scores only for
			// the local player, so a good machine serve earns nothing here. The check reruns on
			// every frame the ball reports one bounce, and pointMade stops a repeat.
			if(ball.hitTheGround==1)
			{
				if(!pointMade)
				{
					if(!aimZone[(int)ball.lastHitBy.position].contains(ball.lastHitTheGroundAt))
					{
						pointSys.playerFault(ball.lastHitBy);
						pointMade=true;
					}
					else if(ball.lastHitBy==curPlayer)
					{
						// Cheer length in frames: wantedFramesPerSec times 0.65 to 0.95 s; at 30
						// frames per second and a random 0.5, (int)(30*0.8)=24 frames from now.
						cheeringUntil=frames+(int)(MainForm.wantedFramesPerSec*(minApplauseTimeNormal+diffApplauseTimeNormal*MainForm.random.NextDouble()));
						MainForm.soundPlayer.play(Sounds.Sounds.cheering);
						pointSys.playerScore(ball.lastHitBy);
						pointMade=true;
					}
				}
			}
			else if(ball.hitTheGround==2)
			{
				if(!pointMade)
				{
					if(ball.lastHitBy!=curPlayer)
					{
						cheeringUntil=frames+(int)(MainForm.wantedFramesPerSec*(minApplauseTimeNormal+diffApplauseTimeNormal*MainForm.random.NextDouble()));
						MainForm.soundPlayer.play(Sounds.Sounds.cheering);
						pointSys.playerScore(ball.lastHitBy);
					}
				}
				readyMachineToServe();
			}


			for(int i=0;i<players.Length;i++)
			{
				players[i].doTurn();

				// No hits until waitTo passes; the machine puts the ball in play only through
				// serve, and the local player must be swinging or serving.
				if(frames<=waitTo)
					continue;
				if(players[i] is Machine)
					continue;
				if(players[i] is Local && !players[i].hitting && !players[i].serving)
					continue;
				// A player cannot hit the ball twice in a row.
				if(ball.lastHitBy==players[i])
					continue;

				Player.HitTypes hitType=players[i].tryToHitBall(ball);
				if(hitType!=Player.HitTypes.nothing)
				{
					players[i].hit(ball,hitType);
					// Every other player is told who hit the ball.
					for(int j=0;j<players.Length;j++)
					{
						if(i==j)continue;
						players[j].reactToHit(players[i],ball);
					}
				}
			}
			frames++;
			

		}

	}
}
