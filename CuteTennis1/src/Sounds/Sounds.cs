/*
 * Holds the game's six shared sounds as static fields. load must run with a sound player before
 * any of them is played, since each is null until then. Each file is loaded by a name without a
 * full path.
 */
using SelvoLin.Sounds;

namespace CuteTennis1.Sounds {
	public class Sounds {
		public static Base.Sound rebound;
		public static Base.Sound hit;
		public static Base.Sound hitServe;
		public static Base.Sound cheering;
		public static Base.Sound mainTitleMusic;
		public static Base.Sound machineThrow;

		public static void load(Base soundPlayer) {
			rebound = soundPlayer.loadSound("rebound.wav");
			hit = soundPlayer.loadSound("hit.wav");
			hitServe = soundPlayer.loadSound("hitServeSound.wav");
			cheering = soundPlayer.loadSound("cheering.wav");
			mainTitleMusic = soundPlayer.loadSound("mainTitleMusic.wav");
			machineThrow = soundPlayer.loadSound("machineThrow.wav");
		}
		
		
	}
}
