/*
 * Runs the whole game from a maximized, borderless form. OnShown loads resources, builds the
 * on-screen controls and then drives every screen from one long loop joined by goto labels: the
 * menu with a computer-vs-computer demo, new game setup, matches, the result screen, the
 * next-match screen and practice. Each screen sets the shared static state, a background object
 * and the buttons array, then calls loop. loop pumps events, advances the game and draws at about
 * 30 frames per second until a click handler or game_won changes state, and the goto state it
 * returns picks the next screen. Mouse input goes first to the current controls and otherwise to
 * the background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using CuteTennis1.Games;
using CuteTennis1.Players;
using SelvoLin.Sounds;

namespace CuteTennis1
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Plain values name the screen being shown; the goto values are requests written by click
		/// handlers and game_won, which make loop return so OnShown can switch screens.
		/// </summary>
		public enum State : byte
		{
			splash,
			menu, 
			newGameMenu, 
			game,
			wonGame,
			nextMatchScreen,
			practice,
			credits,
			exiting,
			gotoMenu,
			gotoNewGame,
			gotoGame,
			gotoWonGame,
			gotoNextMatchScreen,
			gotoPractice,
			gotoCredits,
			gotoExit
		}
		

		public const int wantedFramesPerSec = 30;
		/// <summary>
		/// Integer division: 1000 / 30 gives 33 ms per frame, which loop uses as its frame budget.
		/// </summary>
		public const int wantedTimePerFrame = 1000 / wantedFramesPerSec;
		public const int framesPerSprite = 5;
		public const int framesInAdvance = 7;
		
		/// <summary>
		/// Folder holding the running executable.
		/// </summary>
		public static string appPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		/// <summary>
		/// One generator shared across classes, also used for dirt particles, terrains and opponent
		/// choice.
		/// </summary>
		public static Random random = new Random();
		Backs.Back back;
		public static Displays.Display display;
		Games.Game game;
		/// <summary>
		/// Handlers run inside loop's DoEvents call, so a change written here is seen by loop in
		/// the same frame.
		/// </summary>
		public static MainForm.State state;
		public static SelvoLin.Sounds.Base soundPlayer;
		public static Options options;
		public static Registration registration;
		public static Input input;
		/// <summary>
		/// curMatch counts matches won in the current tournament and is passed to Play and
		/// NextMatch; choosenChar is the head picked in the new game menu.
		/// </summary>
		int choosenChar, curMatch = 0;
		/// <summary>
		/// Controls of the current screen, replaced when the screen changes; they are drawn in
		/// array order each frame and asked in the same order about mouse events.
		/// </summary>
		XyControls.XyControl[] buttons;
		
		XyControls.XyButton butClose, butPause, butGame, butPractice, butSounds, butExit, butBack, butNext;
		XyControls.FullScreenClick butFullscreen;
		XyControls.XySwitch switchGamesInSet, switchSetsInMatch, butDifficulty;
		XyControls.XyImage imgTitle, imgTrophyEasy, imgTrophyMedium, imgTrophyHard;
		XyControls.Empty emptyControl;
		
		/// <summary>
		/// Marks characters already given to a player, so getRandomOpponent does not repeat one
		/// until the array is rebuilt.
		/// </summary>
		public bool[] usedChar;
		/// <summary>
		/// Set by game_won and read when the result screen is clicked.
		/// </summary>
		bool playerWon;
		/// <summary>
		/// Keeps the title music from restarting each time the menu loop comes around.
		/// </summary>
		bool musicPlaying = false;
		
		public MainForm()
		{
			Text = "Cute Tennis";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			// The handheld maximizes at once and without borders; here the size is set before the
			// layout reads ClientSize.
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Size = Screen.PrimaryScreen.Bounds.Size;
			
			state = State.splash;
			
			display = new Displays.PfNet(this);
			Images.loadSplash(display);
			
			back = new Backs.Still(Images.splash);
			// An empty array rather than null, so mouse events that arrive before OnShown builds
			// the controls find nothing to iterate.
			buttons = new XyControls.XyControl[0];
		}
		

		
		[MTAThread]
		static void Main() 
		{
			System.Windows.Forms.Application.Run(new MainForm());
		}


		protected override void OnShown(EventArgs e)
		{
			// The entire session runs inside this override; with an expired trial nothing is
			// loaded, and the form goes straight to disposing the display and closing.
			registration = new Registration();
			if(registration.state != Registration.State.expiredTrial)
			{
				base.OnShown(e);
			
				// Shows the splash once before the slower loading below.
				display.beginDraw();
				back.draw(display);
				display.finishDraw();
				
				soundPlayer = new WaveOuter();
				options = Options.load();
				Images.loadPlaying(display);
				input = new Input();
				CuteTennis1.Sounds.Sounds.load(soundPlayer);
				
				// Bottom-row buttons are spaced by a third of the practice image width, the same
				// third used as a button's width when placing butNext, so Game, Practice, Sounds
				// and Exit sit side by side.
				this.butClose = new XyControls.XyButton(8, 8, display, Images.butClose);
				this.butClose.Click += new EventHandler(butClose_Click);
				this.butPause = new XyControls.XyButton(32, 8, display, Images.butPause);
				this.butPause.Click += new EventHandler(butPause_Click);
				this.butGame = new XyControls.XyButton(0, ClientSize.Height - Images.butNewGame.height, display, Images.butNewGame);
				this.butGame.Click += new EventHandler(butGame_Click);
				this.butPractice = new XyControls.XyButton(Images.butPractice.width / 3, ClientSize.Height - Images.butNewGame.height, display, Images.butPractice);
				this.butPractice.Click += new EventHandler(butPractice_Click);
				this.butSounds = new XyControls.XyButton(Images.butPractice.width / 3 * 2, ClientSize.Height - Images.butNewGame.height, display, Images.butSoundsOff);
				this.butSounds.Click += new EventHandler(butSounds_Click);
				if(options.soundsOn)
					this.butSounds.images = Images.butSoundsOn;
				else
					this.butSounds.images = Images.butSoundsOff;
				this.butExit = new XyControls.XyButton(Images.butPractice.width / 3 * 3, ClientSize.Height - Images.butNewGame.height, display, Images.butExit);
				this.butExit.Click += new EventHandler(butExit_Click);
				this.butBack = new XyControls.XyButton(8, ClientSize.Height - 8 - Images.butBack.height, display, Images.butBack);
				this.butBack.Click += new EventHandler(butBack_Click);
				this.butNext = new XyControls.XyButton(ClientSize.Width - 8 - Images.butNext.width / 3, ClientSize.Height - 8 - Images.butNext.height, display, Images.butNext);
				this.butNext.Click += new EventHandler(butNext_Click);
				// Registered copies offer 2 to 6 games per set, 1, 3 or 5 sets and every
				// difficulty image; otherwise the switches hold only 2 or 3 games, one set and the
				// first difficulty.
				if(registration.state == Registration.State.registered)
				{
					this.switchGamesInSet = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 150, display, new Displays.Display.Image[]{Images.but2, Images.but3, Images.but4, Images.but5, Images.but6}, 1);
					this.switchSetsInMatch = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 180, display, new Displays.Display.Image[]{Images.but1, Images.but3, Images.but5}, 1);
					this.butDifficulty = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 123, display, Images.butDifficulties, 1);
				}
				else
				{
					this.switchGamesInSet = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 150, display, new Displays.Display.Image[]{Images.but2, Images.but3}, 1);
					this.switchSetsInMatch = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 180, display, new Displays.Display.Image[]{Images.but1}, 0);
					this.butDifficulty = new XyControls.XySwitch((ClientSize.Width - Images.butDifficulties[0].width / 3) * 3 / 4, 123, display, new Displays.Display.Image[]{Images.butDifficulties[0]}, 0);
				}
				this.butFullscreen = new XyControls.FullScreenClick();
				this.butFullscreen.Click += new EventHandler(butFullscreen_Click);
				this.imgTitle = new XyControls.XyImage((ClientSize.Width - Images.logo.width) / 2, 8, Images.logo);
				imgTrophyEasy = new XyControls.XyImage(6, 198, Images.trophies, Images.trophiesRect[0]);
				imgTrophyMedium = new XyControls.XyImage(6, 198, Images.trophies, Images.trophiesRect[1]);
				imgTrophyHard = new XyControls.XyImage(6, 198, Images.trophies, Images.trophiesRect[2]);
				emptyControl = new XyControls.Empty();
				
				// Each pass starts at the main menu; every continue below returns here.
				while(true)
				{
					state = State.menu;
					if(!musicPlaying)
					{
						soundPlayer.play(Sounds.Sounds.mainTitleMusic, true);
						musicPlaying = true;
					}
					
					// Earned trophies are packed from x = 6 in steps of 50: with easy and medium
					// earned, medium sits at 56 and hard at 106. Unearned trophies are replaced by
					// emptyControl.
					int l = 6;
					if(options.easyTrophy)
						l += 50;
					imgTrophyMedium.X = l;
					if(options.mediumTrophy)
						l += 50;
					imgTrophyHard.X = l;
				
					buttons = new XyControls.XyControl[]{imgTitle, butGame, butPractice, butSounds, butExit, options.easyTrophy ? this.imgTrophyEasy as XyControls.XyControl : this.emptyControl, options.mediumTrophy ? this.imgTrophyMedium as XyControls.XyControl : this.emptyControl, options.hardTrophy ? this.imgTrophyHard as XyControls.XyControl : this.emptyControl};
					
					// Fresh marks, so the two demo players get different characters.
					usedChar = new bool[Images.characterPic.Length];
					
					// The demo game between two computer players runs behind the menu; its won
					// handler replaces it with a new demo.
					game = new Games.Single(new Computer((Human.Characters)getRandomOpponent(), Player.Orientation.bottom, Game.Difficulty.normal), new Computer((Human.Characters)getRandomOpponent(), Player.Orientation.top, Game.Difficulty.normal), display, 3, 6);
					((Games.Single)game).won += new CuteTennis1.Games.Single.GameEvent(game_won);
					back = new Backs.Demo(game, random.Next(Images.terrains.Length));
					game.back = back;
					
					// doGame is true, so the demo advances while the menu is shown.
					switch(loop(state, true))
					{
						case State.gotoExit:
							soundPlayer.stopAll();
							musicPlaying = false;
							goto exit;
						case State.gotoPractice:
							soundPlayer.stopAll();
							musicPlaying = false;
							goto _practice;
						case State.gotoNewGame:
						default:
							// Any other return, including gotoNewGame, opens the new game menu,
							// which plays no game behind it.
							state = State.newGameMenu;
							back = new Backs.NewGameMenu();
							buttons = new XyControls.XyControl[]{butBack, butNext, butDifficulty, switchGamesInSet, switchSetsInMatch};

							switch(loop(state, false))
							{
								case State.gotoMenu:
									continue;
								case State.gotoGame:
									curMatch = 0;
									// Read before back is replaced; the chosen head is marked used
									// so no opponent in this tournament shares it.
									choosenChar = ((Backs.NewGameMenu)back).selectedHead;
									this.usedChar = new bool[Images.characterPic.Length];
									this.usedChar[choosenChar] = true;
									soundPlayer.stopAll();
									musicPlaying = false;
									goto _nextMatch;
							}
							break;	
					}
						
					
					// Each match gets a new computer opponent not used earlier in the tournament,
					// at the difficulty picked in the setup menu.
					_game:
						state = State.game;
					
						// Switch selections map to counts: games are selection + 2 (0 gives 2,
						// matching but2), and sets are selection * 2 + 1 (0, 1, 2 give 1, 3, 5).
						game = new Games.Single(new Local((Human.Characters)choosenChar, Player.Orientation.bottom, (Game.Difficulty)this.butDifficulty.selection), 
							new Computer((Human.Characters)getRandomOpponent(), Player.Orientation.top, (Game.Difficulty)this.butDifficulty.selection), display, switchGamesInSet.selection + 2, switchSetsInMatch.selection * 2 + 1);
						((Games.Single)game).won += new CuteTennis1.Games.Single.GameEvent(game_won);
						back = new Backs.Play(game, curMatch);
						game.back = back;
					
						buttons = new XyControls.XyControl[]{butClose, butPause};
						
						// Close gives gotoMenu here because state is game; a finished match
						// returns gotoWonGame through game_won and falls through to the result
						// screen.
						if(loop(state, true) == State.gotoMenu)
							continue;
					
					state = State.wonGame;
					// Counted before the result screen, so butFullscreen_Click sees the number of
					// matches won so far.
					curMatch++;
					
					// The result screen is built from the finished Play background.
					back = new Backs.WonGameMenu((Backs.Play)back);
					buttons = new XyControls.XyControl[]{butFullscreen};
					
					if(loop(state, false) == State.gotoMenu)
						continue;
						
						
					// Entered with curMatch 0 from the new game menu, or after a won match; a
					// fullscreen click requests the game.
					_nextMatch:
						state = State.nextMatchScreen;
					back = new Backs.NextMatch(curMatch);
					this.buttons = new XyControls.XyControl[]{butFullscreen};
					if(loop(state, false) == State.gotoGame)
						goto _game;

					_practice:
						state = State.practice;
					// Practice pits a local player with a fixed character against a ball machine
					// on a random terrain.
					game = new Practice(new Local(Human.Characters.bullet, Player.Orientation.bottom, Game.Difficulty.normal), new Machine(Player.Orientation.top), display);
					back = new Backs.Play(game, random.Next(Images.terrains.Length));
					game.back = back;
					buttons = new XyControls.XyControl[]{butClose};
					// Close gives gotoMenu in the practice state, which returns to the menu; any
					// other result ends the session.
					if(loop(state, true) != State.gotoMenu)
						goto exit;
				}
			// Options, including trophies and the sound setting, are saved when the main loop ends
			// here.
			exit:
				options.save();
			}
			// Reached both after a session and when the trial has expired.
			display.dispose();
		
			Close();
		}		

		
		/// <summary>
		/// Painting is done only by loop through display, so the form's own paint and background
		/// erase are suppressed to keep them from drawing over the frames.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}
		
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}


		/// <summary>
		/// Controls are tried in array order, and the first that returns true stops the search; if
		/// none does, the background receives the point after display.getPoint converts it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			bool done = false;
			for(int i=0; !done && i<buttons.Length; done = buttons[i++].mouseMoveAt(e.X, e.Y))
			{}
			if(!done)
				back.mouseDownAt(display, display.getPoint(e.X, e.Y));
		}


		/// <summary>
		/// Same routing as OnMouseDown.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool done = false;
			for(int i=0; !done && i<buttons.Length; done = buttons[i++].mouseMoveAt(e.X, e.Y))
			{}
			if(!done)
				back.mouseMoveAt(display, display.getPoint(e.X, e.Y));
		}


		/// <summary>
		/// Same routing, using each control's mouseUpAt.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			bool done = false;
			for(int i=0; !done && i<buttons.Length; done = buttons[i++].mouseUpAt(e.X, e.Y))
			{}
			if(!done)
				back.mouseUpAt(display, display.getPoint(e.X, e.Y));
		}
		

		private void butClose_Click(object sender, EventArgs e)
		{
			// Close quits from the menu and otherwise goes back to it.
			state = (state == State.menu ? State.gotoExit : State.gotoMenu);
		}
		
		private void butGame_Click(object sender, EventArgs e)
		{
			state = State.gotoNewGame;
		}
		
		private void butPractice_Click(object sender, EventArgs e)
		{
			state = State.gotoPractice;
		}
		
		/// <summary>
		/// Flips the stored sound option and the player's on flag together, stopping any playing
		/// sound first and restarting the title music when sound comes back on.
		/// </summary>
		private void butSounds_Click(object sender, EventArgs e)
		{
			soundPlayer.stopAll();
			soundPlayer.on = options.soundsOn = !options.soundsOn;
			if(options.soundsOn)
			{
				this.butSounds.images = Images.butSoundsOn;
				soundPlayer.play(Sounds.Sounds.mainTitleMusic, true);
			}
			else
				this.butSounds.images = Images.butSoundsOff;
		}
		
		private void butExit_Click(object sender, EventArgs e)
		{
			state = State.gotoExit;
		}
		
		private void butBack_Click(object sender, EventArgs e)
		{
			state = State.gotoMenu;
		}
		
		private void butNext_Click(object sender, EventArgs e)
		{
			// Next acts only on the new game menu and the result screen; elsewhere it does
			// nothing.
			if (state == State.newGameMenu)
				state = State.gotoGame;
			else if (state == State.wonGame)
				state = State.gotoMenu;
		}
		
		/// <summary>
		/// Runs frames until state differs from startingState, then returns the new state; doGame
		/// decides whether game.doTurn is called each frame.
		/// </summary>
		State loop(State startingState, bool doGame)
		{
			while(true)
			{
				int startTime = System.Environment.TickCount;

				// Click handlers and game_won run during this call, so a state change is caught
				// before the frame is drawn.
				System.Windows.Forms.Application.DoEvents();
				if(startingState != state)
					return state;

				input.Update();

				// While the form lacks focus, the game neither advances nor redraws, but events
				// and frame pacing continue.
				if(Focused)
				{

					if(doGame)
						game.doTurn();

					display.beginDraw();

					back.draw(display);
					foreach(XyControls.XyControl c in this.buttons)
						c.draw(display);

					display.finishDraw();
				}

				// Sleeps the rest of the 33 ms budget: a frame that took 10 ms sleeps 23 ms, and
				// one that took 40 ms does not sleep.
				int msToSleep = wantedTimePerFrame - System.Environment.TickCount + startTime;
				Thread.Sleep(msToSleep > 0 ? msToSleep : 0);
			}
		}
		

		/// <summary>
		/// In the menu, a finished demo is replaced by a fresh one with new random players;
		/// otherwise it records whether curPlayer won and requests the result screen.
		/// </summary>
		void game_won(Player player)
		{
			if(state == State.menu)
			{
				usedChar = new bool[Images.characterPic.Length];
				game = new Games.Single(new Computer((Human.Characters)getRandomOpponent(), Player.Orientation.bottom, Game.Difficulty.normal), new Computer((Human.Characters)getRandomOpponent(), Player.Orientation.top, Game.Difficulty.normal), display, 3, 6);
				((Games.Single)game).won += new CuteTennis1.Games.Single.GameEvent(game_won);
				back = new Backs.Demo(game, random.Next(Images.terrains.Length));
				game.back = back;
			}
			else
			{
				playerWon = player == ((Games.Single)game).curPlayer;
				state = State.gotoWonGame;
			}
		}


		private void butPause_Click(object sender, EventArgs e)
		{
            game.paused = !game.paused;
		}

		private void butFullscreen_Click(object sender, EventArgs e)
		{
			if (state == State.nextMatchScreen)
				state = State.gotoGame;
			else if (state == State.wonGame)
			{
				// Registered players continue while fewer than four matches are won, so after the
				// fourth win curMatch is 4 and the tournament ends; unregistered players stop
				// after one match.
				if (curMatch < 4 && playerWon && registration.state == Registration.State.registered)
					state = State.gotoNextMatchScreen;
				else
				{
					// A win at the end awards the trophy for the human player's difficulty before
					// returning to the menu.
					if (playerWon)
					{
						if (((Games.Single)game).curPlayer.difficulty == Games.Game.Difficulty.easy)
							options.easyTrophy = true;
						if (((Games.Single)game).curPlayer.difficulty == Games.Game.Difficulty.normal)
							options.mediumTrophy = true;
						if (((Games.Single)game).curPlayer.difficulty == Games.Game.Difficulty.hard)
							options.hardTrophy = true;
					}
					state = State.gotoMenu;
				}
			}
		}

		
		/// <summary>
		/// Draws indexes at random until an unused one appears, then marks it. Callers must leave
		/// at least one entry false, since the loop ends only on one.
		/// </summary>
		public int getRandomOpponent()
		{
			int opponent;
			
			do
			{
				opponent = random.Next(usedChar.Length);
			}
			while(usedChar[opponent]);
            
			usedChar[opponent] = true;
			
			return opponent;
		}
	}
}
