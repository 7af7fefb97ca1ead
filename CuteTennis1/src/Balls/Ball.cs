/*
 * Simulates and draws the tennis ball. playerHit turns a player's aim and hit type into a
 * velocity, and setMoves stores it as x, y and z speeds. Each frame, doTurn advances the ball with
 * gravity, a net check and bounces, then runs futureBall ahead to predict where the ball will be.
 * Bounce count, last hitter and bounce spot stay on the ball for the rest of the game to read.
 */
using System;
using CuteTennis1.Displays;
using CuteTennis1.Games;
using CuteTennis1.Objects;
using CuteTennis1.Players;

namespace CuteTennis1.Balls {
    public class Ball:RealObject {
        public double altitude;
        /// <summary>
        /// Virtual so FutureBall can read the original ball's speeds.
        /// </summary>
        public virtual double speedX { get { return _speedX; } set { _speedX = value; } }
        public virtual double speedY { get { return _speedY; } set { _speedY = value; } }
        public virtual double speedZ { get { return _speedZ; } set { _speedZ = value; } }
        /// <summary>
        /// Bounces since the last setMoves call.
        /// </summary>
        public int hitTheGround;
        /// <summary>
        /// Hits since the last pre-serve.
        /// </summary>
        public int hitted;
        public bool serving;
        private double _speedX;
        private double _speedY;
        private double _speedZ;
        /// <summary>
        /// Reset by the screens each frame and set by draw, so the ball is drawn at most once.
        /// </summary>
        public bool drawn = false;
        public bool hitTheNet;
        public Player lastHitBy;
        public PosOnTerrain lastHitTheGroundAt;
        public PosOnTerrain aimedAt;
        /// <summary>
        /// Dirt pieces added for each bounce of the real ball.
        /// </summary>
        private const int dirtNbr = 8;
        public FutureBall futureBall;
        public HitType hitType;

        public override void draw(Display display) {
            drawn = true;
            Display.Point pt = game.getPosOnDisplay(display, posOnTerrain);
            // Ball image 0 above altitude 2, image 1 lower down.
            int imgNbr = altitude > 2 ? 0 : 1;
            display.drawImage(Images.ballsShadows, pt.X - Images.ballsCenter[0].X, pt.Y - Images.ballsCenter[0].Y, Images.ballsRect[0]);
            // The ball is raised 17 pixels per altitude unit above its shadow: altitude 1.5 lifts
            // it 25 pixels.
            display.drawImage(Images.balls, pt.X - Images.ballsCenter[imgNbr].X, pt.Y - Images.balls.height - (int)(altitude * 17), Images.ballsRect[imgNbr]);
        }


        /// <summary>
        /// Set the new move vector after the ball has been hit by the player.
        /// </summary>
        /// <param name="player">Player</param>
        /// <param name="types">HitTypes</param>
        public void playerHit(Player player, Player.HitTypes types) {
            if (serving) {
				MainForm.soundPlayer.play(CuteTennis1.Sounds.Sounds.hitServe);
            } else {
				MainForm.soundPlayer.play(CuteTennis1.Sounds.Sounds.hit);
            }
            PosOnTerrain aim = player.aim;
            hitType = player.nextHitType;
            this.lastHitBy = player;
            hitted++;
            serving = false;
            // Caps on horizontal and vertical speed per HitTypes value; value 0 caps both at zero.
            double[] xs = new double[] { 0, 16, 20, 24, 14, 14 };
            double[] ys = new double[] { 0, 6, 10, 10, 4.5, 4.5 };
            // Heading from the ball to the aim point on the terrain.
            double angle = Math.Atan2(
                aim.y - posOnTerrain.y,
                aim.x - posOnTerrain.x);
            double hDis = Math.Sqrt(
                Math.Pow(aim.x - posOnTerrain.x, 2)
                + Math.Pow(aim.y - posOnTerrain.y, 2));
            double speedHor;
            double speedVer;
            // Compares how far the ball and the aim lie from 11.885, one on each side. A ball at y
            // 2 aiming at y 18 gives |9.885 - 6.115| = 3.77, under 4.754, so no vertical boost.
            double speedVerFactor = Math.Abs(11.885 - posOnTerrain.y
                - (aim.y - 11.885));

            // Horizontal speed starts equal to the distance to the aim point; each hit type scales
            // it below.
            speedHor = hDis;
            if (player.nextHitType == HitType.lob) {
                speedVer = 6.2;
                // A lob goes up fast (6.2) and forward at 55% of the distance.
                speedHor *= 0.55;
            } else if (player.nextHitType == HitType.slice) {
                speedVer = 3.5;
                // A slice rises at 3.5, or 5.25 when the factor exceeds 4.754.
                if (speedVerFactor > 4.754) speedVer *= 1.5;
            } else {
                speedVer = 3.5;

                // A normal hit gets 4.2 upward when the factor exceeds 4.754. Otherwise long shots
                // are slowed, to 85% beyond half the terrain height and to 92% beyond a third.
                if (speedVerFactor > 4.754) {
                    speedVer *= 1.2;
                } else if (hDis > Game.terrainHeight / 2) {
                    speedHor *= 0.85;
                } else if (hDis > Game.terrainHeight / 3) {
                    speedHor *= 0.92;
                }
            }

            // A ball hit below the net's height at the sides (1.067) gets extra lift: hit at 0.267,
            // 0.8 * 2.5 = 2 is added.
            if (Game.netHeightSides - altitude > 0) {
                speedVer += (Game.netHeightSides - altitude) * 2.5;
            }
            // Both speeds are then held to the caps of the given HitTypes value: with value 2, a
            // horizontal speed of 22 becomes 20.
            if (speedHor > xs[(int)types]) speedHor = xs[(int)types];
            else if (speedHor < -xs[(int)types]) speedHor = -xs[(int)types];
            if (speedVer > ys[(int)types]) speedVer = ys[(int)types];
            else if (speedVer < -ys[(int)types]) speedVer = -ys[(int)types];
            setMoves(angle, speedHor,
                speedVer);
            this.aimedAt = aim;
        }

        public const double gravity = 9.8;
        /// <summary>
        /// Share of the vertical speed a bounce keeps; below minBounceSpeed the ball rolls.
        /// </summary>
        private const double bounceKeeps = 0.6, minBounceSpeed = 1;

        /// <summary>
        /// Moves the ball one frame, then puts futureBall where the ball will be
        /// MainForm.framesInAdvance frames from now.
        /// </summary>
        public void doTurn() {
            // The real ball moves first, kicking up dirt and playing sounds, and its resulting
            // vertical speed is stored back.
            speedZ = move(speedZ, true);
            // With no futureBall, only the real move happens.
            if (futureBall != null) {
                futureBall.posOnTerrain = posOnTerrain;
                futureBall.altitude = altitude;
                // The future ball reads its speeds from this ball, so its vertical speed is kept
                // here while it moves ahead.
                double futureSpeedZ = speedZ;
                for (int i = 0; i < MainForm.framesInAdvance; i++)
                    futureSpeedZ = futureBall.move(futureSpeedZ, false);
            }
        }

        /// <summary>
        /// One frame of flight with vertical speed vz, returned as gravity and bounces leave it;
        /// only the real ball kicks up dirt and plays the rebound.
        /// </summary>
        private double move(double vz, bool real) {
            // One frame's time step: at 25 frames per second, dt is 0.04.
            double dt = 1d / MainForm.wantedFramesPerSec;
            PosOnTerrain from = posOnTerrain;
            double fromAltitude = altitude;
            posOnTerrain.x += speedX * dt;
            posOnTerrain.y += speedY * dt;
            // A ball at rest on the ground (altitude 0, no upward speed) only rolls, and gravity
            // stops acting.
            if (altitude > 0 || vz > 0) {
                altitude += vz * dt;
                vz -= gravity * dt;
            }
            double netY = Game.terrainHeight / 2;
            // Checks for the net only in the frame where y crosses half the terrain height.
            if ((from.y < netY) != (posOnTerrain.y < netY)) {
                // Where the ball crosses the net line; the net sags from the sides to the middle.
                double f = (netY - from.y) / (posOnTerrain.y - from.y);
                double x = from.x + f * (posOnTerrain.x - from.x);
                double z = fromAltitude + f * (altitude - fromAltitude);
                // 0 at the middle of the terrain width, 1 at either side; beyond 1 the ball passes
                // outside the net.
                double fromCenter = Math.Abs(x - Game.terrainWidth / 2) / (Game.terrainWidth / 2);
                // The net's top rises linearly from netHeightCenter in the middle to
                // netHeightSides at the sides; a crossing below it stops the ball.
                if (fromCenter <= 1 && z < Game.netHeightCenter + (Game.netHeightSides - Game.netHeightCenter) * fromCenter) {
                    hitTheNet = true;
                    // The stopped ball is put 0.05 back on the side it came from, at the crossing
                    // height, and then only falls.
                    posOnTerrain = new PosOnTerrain(x, from.y < netY ? netY - 0.05 : netY + 0.05);
                    altitude = z;
                    speedX = 0;
                    speedY = 0;
                }
            }
            // A falling ball that reaches the ground bounces with 60% of its vertical speed.
            // Landing at -5 gives 3, then 1.8, then 1.08; 0.648 is under 1, so it then rolls.
            if (altitude <= 0 && vz < 0) {
                altitude = 0;
                vz = -vz * bounceKeeps;
                if (vz < minBounceSpeed) vz = 0;
                hitTheGround++;
                lastHitTheGroundAt = posOnTerrain;
                // The future ball counts bounces too, but makes no dirt or sound.
                if (real) {
                    for (int i = 0; i < dirtNbr; i++)
                        game.dirts.Add(new Dirt(MainForm.display, this));
                    MainForm.soundPlayer.play(CuteTennis1.Sounds.Sounds.rebound);
                }
            }
            return vz;
        }

        public enum HitType:byte {
        normal, lob, slice, preServe,serve
        }
        
        /// <summary>
        /// Resets the rally state and tosses the ball straight up at 5.5 from the player's spot,
        /// starting at altitude 1.2.
        /// </summary>
        public void playerPreServe(Player player) {
            serving = true;
            hitTheNet = false;
            hitted = 0;
            lastHitBy = null;
            throwFrom(0,0,5.5,player.posOnTerrain,1.2);
        }

        public void throwFrom(double angle, double speedHor, double speedVer
            , PosOnTerrain pos, double altitude) {
            this.altitude = altitude;
            posOnTerrain = pos;
            setMoves(angle, speedHor, speedVer);
        }
        
        /// <summary>
        /// Splits a horizontal speed along a heading into x and y parts and resets the bounce
        /// count: speed 10 at angle pi/2 gives speedX near 0 and speedY 10.
        /// </summary>
        public void setMoves(double angle, double speedHor, double speedVer) {
            hitTheGround = 0;
            this.speedX = speedHor * Math.Cos(angle);
            this.speedY = speedHor * Math.Sin(angle);
            this.speedZ = speedVer;
        }
    }
}
