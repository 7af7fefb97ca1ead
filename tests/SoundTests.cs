using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using CuteTennis1;
using Microsoft.WindowsCE.Forms;
using SelvoLin.Sounds;
using Xunit;

namespace Tests
{
	/// <summary>
	/// WaveOuter on the waveOut stand-in (bin/libcoredll.so), which plays nothing and so keeps
	/// each written buffer queued until a reset, and sends no messages.
	/// </summary>
	public class SoundTests
	{
		const int invalidHandle = 5;
		const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		[DllImport("coredll.dll")]
		static extern int waveOutReset(IntPtr hwo);
		[DllImport("coredll.dll")]
		static extern int waveOutClose(IntPtr hwo);

		/// <summary>
		/// The device of a sound played by the game's sound player.
		/// </summary>
		static IntPtr playing(bool loop)
		{
			Setup.game();
			MainForm.options.soundsOn = true;
			Assert.True(MainForm.soundPlayer.play(CuteTennis1.Sounds.Sounds.hit, loop));
			foreach(int hwo in ((IDictionary)typeof(WaveOuter).GetField("soundsPlaying", hidden).GetValue(MainForm.soundPlayer)).Keys)
				return (IntPtr)hwo;
			return IntPtr.Zero;
		}

		[Fact]
		public void finishedSoundClosesItsDevice()
		{
			IntPtr hwo = playing(false);
			// The buffer comes back as if played to its end, and the device says so.
			waveOutReset(hwo);
			object window = typeof(WaveOuter).GetField("m_msgWindow", hidden).GetValue(MainForm.soundPlayer);
			object[] done = { new Message { Msg = WaveOuter.SoundMessageWindow.WOM_DONE, WParam = hwo } };
			typeof(WaveOuter.SoundMessageWindow).GetMethod("WndProc", hidden).Invoke(window, done);
			Assert.Equal(invalidHandle, waveOutClose(hwo));
		}

		[Fact]
		public void stopAllClosesAPlayingDevice()
		{
			IntPtr hwo = playing(true);
			Assert.True(MainForm.soundPlayer.stopAll());
			Assert.Equal(invalidHandle, waveOutClose(hwo));
		}
	}
}
