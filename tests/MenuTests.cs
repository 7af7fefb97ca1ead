/*
 * Drives a ScriptedForm through the menu by taps, then checks what Options.load reads back, so
 * these tests share and change the saved options. Each tap waits for its named screen, and every
 * script ends with Exit, which ends run and saves.
 */
using CuteTennis1;
using CuteTennis1.Games;
using CuteTennis1.Players;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The menu as MainForm lays it out on a 240x320 screen: New game, Practice, Sounds and Exit
	/// side by side along the bottom, each 60 wide.
	/// </summary>
	public class MenuTests
	{
		/// <summary>
		/// The button row lies near the bottom of the 320 high screen; x 30, 150 and 210 are the
		/// centres of the first, third and fourth 60 wide buttons: New game, Sounds and Exit.
		/// </summary>
		const int buttonsY = 305;

		[Fact]
		public void soundsChoiceIsSavedOnExit()
		{
			ScriptedForm form = new ScriptedForm();
			bool soundsOn = Options.load().soundsOn;
			form.then(MainForm.State.menu, delegate { Assert.IsType<Single>(form.game); })
				.tap(MainForm.State.menu, 150, buttonsY)
				.tap(MainForm.State.menu, 210, buttonsY)
				.run();
			Options saved = Options.load();
			// One tap on Sounds flips the saved choice, and the key fields must still read these
			// values after the save.
			Assert.Equal(!soundsOn, saved.soundsOn);
			Assert.Equal(134, saved.keyHit);
			Assert.Equal(37, saved.keyLeft);
		}

		[Fact]
		public void newGameTakesTheChosenHeadAndSwitches()
		{
			ScriptedForm form = new ScriptedForm();
			Single match = null;
			form.tap(MainForm.State.menu, 30, buttonsY)
				.tap(MainForm.State.newGameMenu, 100, 70)
				.tap(MainForm.State.newGameMenu, 160, 162)
				.tap(MainForm.State.newGameMenu, 160, 192)
				.tap(MainForm.State.newGameMenu, 200, 297)
				.tap(MainForm.State.nextMatchScreen, 120, 160)
				.then(MainForm.State.game, delegate { match = (Single)form.game; })
				.tap(MainForm.State.game, 15, 15)
				.tap(MainForm.State.menu, 210, buttonsY)
				.run();
			Assert.Equal((Human.Characters)2, match.curPlayer.character);
			Assert.Equal(4, ((CuteTennis1.PointSystem.Complex)match.pointSys).gamesInSet);
			Assert.Equal(5, ((CuteTennis1.PointSystem.Complex)match.pointSys).setsInMatch);
		}

		[Fact]
		public void fourWonMatchesGiveTheTrophy()
		{
			ScriptedForm form = new ScriptedForm();
			form.tap(MainForm.State.menu, 30, buttonsY)
				.tap(MainForm.State.newGameMenu, 200, 297);
			for(int match = 0; match < 4; match++)
			{
				form.tap(MainForm.State.nextMatchScreen, 120, 160)
					.then(MainForm.State.game, delegate { form.game.pointSys.winner = form.game.curPlayer; })
					.tap(MainForm.State.wonGame, 120, 160);
			}
			form.tap(MainForm.State.menu, 210, buttonsY).run();
			// Four won matches in a row must set mediumTrophy in the saved options.
			Assert.True(Options.load().mediumTrophy);
		}
	}
}
