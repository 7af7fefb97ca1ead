/*
 * Abstract sound player whose on switch lives in the game options. Switching it from on to off
 * stops all sounds first, and the shorter overloads default to no loop and a relative path.
 */
namespace SelvoLin.Sounds {
	public abstract class Base {
		public virtual bool on {
			get{return CuteTennis1.MainForm.options.soundsOn;} set{if(on && !value) stopAll(); CuteTennis1.MainForm.options.soundsOn = value;}
		}
		public bool play(Sound sound) {return play(sound, false);}
		public abstract bool play(Sound sound, bool loop);
		public abstract bool stopAll();
	
		public Sound loadSound(string path) {return loadSound(path, false);}
		public abstract Sound loadSound(string path, bool isFullPath);
		public abstract class Sound {}
	}
}
