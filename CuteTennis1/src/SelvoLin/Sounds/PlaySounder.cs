/*
 * Plays WAV sounds from memory through coredll's PlaySound. Each Sound reads its whole file into a
 * byte array, pins it and keeps its address. play passes that address asynchronously, looping on
 * request, and stopAll purges playback.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SelvoLin.Sounds {
	class PlaySounder: Base {
		[DllImport("coredll")]
		static extern bool PlaySound(IntPtr pMem, IntPtr hMod, PlayBackFlags flags);
		[Flags]
		private enum PlayBackFlags: int {
			SND_SYNC = 0x0, SND_ASYNC = 0x1, SND_NODEFAULT = 0x2, SND_MEMORY = 0x4, 
			SND_LOOP = 0x8, SND_NOSTOP = 0x10, SND_NOWAIT = 0x00002000, SND_ALIAS = 0x00010000, 
			SND_ALIAS_ID = 0x00110000, SND_FILENAME = 0x00020000, SND_RESOURCE = 0x00040004, 
			SND_PURGE = 0x40, SND_APPLICATION = 0x80 
		}
		
		public PlaySounder() {}
	
		public override bool play(Base.Sound sound, bool loop) {
			// When sounds are off nothing plays and the result is false.
			if(on) {
				if(loop)
					return PlaySound(((Sound)sound).pointer, IntPtr.Zero, PlayBackFlags.SND_ASYNC | PlayBackFlags.SND_MEMORY | PlayBackFlags.SND_LOOP);
				else
					return PlaySound(((Sound)sound).pointer, IntPtr.Zero, PlayBackFlags.SND_ASYNC | PlayBackFlags.SND_MEMORY);
			}
			return false;
		}
		
		public override bool stopAll() {
			return PlaySound(IntPtr.Zero, IntPtr.Zero, PlayBackFlags.SND_PURGE);
		}
		
		public override Base.Sound loadSound(string path, bool isFullPath) {return new Sound(path, isFullPath);}
		
		public class Sound: Base.Sound {
			public IntPtr pointer;
			private byte[] mem;
			public Sound(string path, bool isFullPath) {
				if(!isFullPath)
					path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\sounds\\" + path;
				FileStream fs = new FileStream(path, FileMode.Open);
				mem = new byte[fs.Length];
	            fs.Read(mem, 0, (int)fs.Length);
				fs.Close();
				// Pinning stops the garbage collector from moving the bytes while PlaySound reads
				// them asynchronously through pointer.
				GCHandle memH = GCHandle.Alloc(mem, GCHandleType.Pinned);
				pointer = memH.AddrOfPinnedObject();
			}
		}
	}
}
