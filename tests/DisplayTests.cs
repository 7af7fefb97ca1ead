/*
 * Checks the back ends other than pfNet: a GDI display must draw a Play backdrop into its buffer,
 * and PlaySounder must load, play and stop a sound.
 */
using System.Drawing;
using System.Windows.Forms;
using CuteTennis1;
using CuteTennis1.Displays;
using CuteTennis1.Games;
using CuteTennis1.Players;
using Xunit;

namespace Tests
{
	public class DisplayTests
	{
		[Fact]
		public void gdiDrawsTheMatchScreenInsteadOfPfNet()
		{
			Setup.game();
			Form form = new Form();
			form.Show();
			GDI gdi = new GDI(form);
			MainForm.display = gdi;
			Images.loadPlaying(gdi);
			Single game = new Single(new Computer(Human.Characters.bullet, Player.Orientation.bottom, Game.Difficulty.normal),
				new Computer(Human.Characters.cheeky, Player.Orientation.top, Game.Difficulty.normal), gdi, 3, 6);
			game.back = new CuteTennis1.Backs.Play(game, 1);
			game.back.draw(gdi);
			gdi.finishDraw();
			// The buffer is read by reflection, so renaming the private field bufferBmp breaks
			// this test rather than the build.
			Bitmap drawn = (Bitmap)typeof(GDI).GetField("bufferBmp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gdi);
			Assert.Equal(new Bitmap(MainForm.appPath + "/images/court1.gif").GetPixel(0, 0), drawn.GetPixel(2, 90));
			Assert.Equal(new Bitmap(MainForm.appPath + "/images/scoreBoard.gif").GetPixel(0, 0), drawn.GetPixel(100, 258));
		}

		[Fact]
		public void playSounderReachesTheSystemSounds()
		{
			Setup.game();
			MainForm.options.soundsOn = true;
			SelvoLin.Sounds.PlaySounder player = new SelvoLin.Sounds.PlaySounder();
			// Loading runs on another task with a 5 s limit, so a load that blocks on a dialog
			// fails the test instead of hanging it.
			System.Threading.Tasks.Task<SelvoLin.Sounds.Base.Sound> loading = System.Threading.Tasks.Task.Run(() => player.loadSound("hit.wav"));
			Assert.True(loading.Wait(5000), "loading the sound waited on a dialog");
			Assert.True(player.play(loading.Result));
			Assert.True(player.stopAll());
		}
	}
}
