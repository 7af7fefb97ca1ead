using System.Windows.Forms;
using CuteTennis1;
using CuteTennis1.Games;
using CuteTennis1.Players;
using SelvoLin.Sounds;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// What MainForm sets up before a game runs: a pfNet display on a shown form, the images, the
	/// saved options, a sound player and the input.
	/// </summary>
	static class Setup
	{
		public static void game()
		{
			Form form = new Form();
			form.Show();
			MainForm.display = new CuteTennis1.Displays.PfNet(form);
			MainForm.options = Options.load();
			MainForm.soundPlayer = new WaveOuter();
			MainForm.input = new Input();
			Images.loadPlaying(MainForm.display);
			CuteTennis1.Sounds.Sounds.load(MainForm.soundPlayer);
		}

		/// <summary>
		/// A match between two computer players on court 0, as MainForm builds the demo.
		/// </summary>
		public static Single demo(int gamesPerSet, int setsPerMatch)
		{
			game();
			Single single = new Single(new Computer(Human.Characters.bullet, Player.Orientation.bottom, Game.Difficulty.normal),
				new Computer(Human.Characters.cheeky, Player.Orientation.top, Game.Difficulty.normal), MainForm.display, gamesPerSet, setsPerMatch);
			single.back = new CuteTennis1.Backs.Demo(single, 0);
			return single;
		}
	}
}
