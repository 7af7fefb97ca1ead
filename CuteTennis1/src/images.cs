/*
 * Holds every game image as static fields and cuts the sprite sheets into source rectangles and
 * anchor points, which drawing code indexes with the enums below. loadSplash loads only the
 * loading screen. loadPlaying loads all the rest through the given Display, so it must run before
 * any other field here is read, because those fields stay null until then. Within loadPlaying each
 * sheet is loaded before the rectangles built from its width or height, and the portraits are
 * loaded before the per-character tables whose size they set.
 */
using System.Drawing;
using CuteTennis1.Displays;

namespace CuteTennis1
{
	public class Images
	{
		/// <summary>
		/// Indexes one row of characterSpritesRect and characterSpritesCenter. Its 30 values, 0 to
		/// 29, match the 30 entries each row gets in loadPlaying, so a new frame needs an entry in
		/// both tables at the same position.
		/// </summary>
		public enum PlayersSpritesInd : byte
		{upServe0 = 0, upServe1 = 1, upServe2 = 2,downServe0 = 3, downServe1 = 4, downServe2 = 5,
		upHitRight0 = 6 , upHitRight1 = 7, upHitRight2 = 8,runRight0 = 9, runRight1 = 10,runLeft0 = 11, runLeft1 = 12,
		downHitLeft0 = 13 , downHitLeft1 = 14, downHitLeft2 =  15,upHitLeft0 =  16,upHitLeft1 =  17,upHitLeft2 =  18,
		droundHitLeft = 19,groundHitRight = 20, downHitRight0 = 21, downHitRight1 = 22,downHitRight2 = 23,
		upWaiting0 = 24,upWaiting1 = 25, upWaiting2 = 26,downWaiting0 = 27, downWaiting1 = 28, downWaiting2 = 29, };
	/// <summary>
	/// Indexes machineSpritesRect and machineSpritesCenter, which both hold three entries.
	/// </summary>
	public enum MachineSpritesInd : byte{	
	waiting=0,
	throwing0=1, 
	throwing1=2,	};
		/// <summary>
		/// Indexes panelDisplays. advantageP2 is index 2, which holds the advantage Cpu panel.
		/// </summary>
		public enum panelsInd : byte { ace = 0, advantageP1, advantageP2, cpu, deuce, fault, game, match, net, p1, Set, winner};
	
		//all images are here
		public static Display.Image[] characterPic;
		/// <summary>
		/// One sprite sheet per character, five in all; each is cut by the row of
		/// characterSpritesRect at the same index.
		/// </summary>
		public static Display.Image[] characterSprites;
		/// <summary>
		/// Four court images, indexes 0 to 3.
		/// </summary>
		public static Display.Image[] terrains;
		public static Display.Image[] crowds;
		public static Display.Image[] panelDisplays;
		
		public static Display.Image numbers;
		public static Display.Image net;
		public static Display.Image balls;
		public static Display.Image ballsShadows;
		public static Display.Image bigBall;
		public static Display.Image splash;
		public static Display.Image logo;
		public static Display.Image machineSprites;
        public static Display.Image playerSelectedFrame;
		public static Display.Image background;
		public static Display.Image endScoreboard;
		public static Display.Image trophies;
		public static Display.Image scoreBoard;
		public static Display.Image matchList;
		public static Display.Image matchFrame;
		public static Display.Image butClose;
		public static Display.Image butPause;
		public static Display.Image butBack;
		public static Display.Image butExit;
		public static Display.Image butNewGame;
		public static Display.Image butNext;
		public static Display.Image butPractice;
		public static Display.Image butSoundsOff;
		public static Display.Image butSoundsOn;
		public static Display.Image butSwitchTerrain;
		public static Display.Image but1;
		public static Display.Image but2;
		public static Display.Image but3;
		public static Display.Image but4;
		public static Display.Image but5;
		public static Display.Image but6;
		public static Display.Image maskPaused;
		public static Display.Image newGameBack;
		public static Display.Image newGameBackLimited;
		/// <summary>
		/// Easy, normal and hard buttons, in that order, at indexes 0 to 2.
		/// </summary>
		public static Display.Image[] butDifficulties;
		
        //useful rectangles and points
		public static Display.Rectangle[] numbersRect;
		public static Display.Rectangle[] ballsRect;
		public static Display.Rectangle[] markersRect;
		public static Display.Rectangle[] machineSpritesRect;
		public static Display.Rectangle[] trophiesRect;
		/// <summary>
		/// Jagged table: the outer index is the character and the inner index is a
		/// PlayersSpritesInd value.
		/// </summary>
		public static Display.Rectangle[][] characterSpritesRect;
		public static Display.Point[][] characterSpritesCenter;
		public static Display.Point[] ballsCenter;
		public static Display.Point[] markersCenter;
		public static Display.Point[] machineSpritesCenter;
		

		/// <summary>
		/// Loads only the loading screen image and touches no other field.
		/// </summary>
		public static void loadSplash(Display display)
		{
			splash=display.loadImage("loadingScreen.gif",false);
		}
		/// <summary>
		/// Loads every image except the splash and builds all rectangle and point tables; calling
		/// it again replaces each image and array with fresh loads.
		/// </summary>
		public static void loadPlaying(Display display)
		{ 
			//images without a matrix
				net=display.loadImage("theNet.gif",true);
				// Loaded before numbersRect is built, because that loop reads its height.
				numbers=display.loadImage ("numbers.gif",false);
				// Its width and height size both ballsRect and markersRect below.
				balls=display.loadImage("balls.gif",true);
				ballsShadows=display.loadImage("ballsShadows.gif",true);
				bigBall=display.loadImage("menuBall.gif",true);
				logo=display.loadImage("cuteTennisLogo.gif",true);
				machineSprites=display.loadImage("machineSprites.gif",true);
                playerSelectedFrame = display.loadImage("playerSelectedFrame.gif", true);
				scoreBoard=display.loadImage("scoreBoard.gif",true);
				endScoreboard=display.loadImage("endScoreboard.gif",true);
				matchList = display.loadImage("nextMatch.png", false);
				matchFrame=display.loadImage("matchFrame.png",true);
				butBack=display.loadImage("butBack.gif",true);
				butPause = display.loadImage("butPause.png", true); 
				butClose = display.loadImage("butClose.png", true);
				butExit=display.loadImage("butExit.gif",true);
				butNewGame=display.loadImage("butNewGame.gif",true);
				butNext=display.loadImage("butNext.gif",true);
				butPractice=display.loadImage("butPractice.gif",true);
				butSoundsOff=display.loadImage("butSoundsOff.gif",true);
				butSoundsOn=display.loadImage("butSoundsOn.gif",true);
				butSwitchTerrain=display.loadImage("butSwitchTerrain.gif",true);
				butDifficulties=new Display.Image[] {
					display.loadImage("butEasy.gif",true),display.loadImage("butNormal.gif",true),display.loadImage("butHard.gif",true)};
				but1=display.loadImage("1.gif",true);
				but2=display.loadImage("2.gif",true);
				but3=display.loadImage("3.gif",true);
				but4=display.loadImage("4.gif",true);
				but5=display.loadImage("5.gif",true);
				but6=display.loadImage("6.gif",true);
				maskPaused=display.loadImage("maskPaused.gif",true);
				newGameBack=display.loadImage("newGameBack.gif",false);
				newGameBackLimited=display.loadImage("newGameBackLimited.gif",false);



			//images with matrix
				//i have to load them first cuz the matrix depends on the images' sizes

					crowds=new Display.Image[] { // the crowd behind the players
					display.loadImage("crowd0.gif",true),
					display.loadImage("crowd1.gif",true)};

				numbersRect=new Display.Rectangle[10];
				for(int i=0;i<numbersRect.Length;i++)
				{
					// Digits sit 22 pixels apart and are 20 wide, so digit 3 starts at x 66 and
					// spans 66 to 85, skipping a 2-pixel gap before the next digit.
					numbersRect[i]=display.getRect(22*i,0,20, numbers.height);
				}
				
				ballsRect=new Display.Rectangle[2];
				ballsCenter=new Display.Point[2];
				for(int i=0;i<ballsRect.Length;i++)
				{
					// Splits the balls sheet into two equal halves with integer math; a width of
					// 15 gives rects at x 0 and x 7, both 7 wide, leaving the last column unused.
					ballsRect[i]=display.getRect(balls.width*i/ballsRect.Length,0,balls.width/ballsRect.Length, balls.height);
				}
				// Both ball frames share the anchor (3,3).
				ballsCenter[0] = display.getPoint(3, 3); ballsCenter[1] = display.getPoint(3,3);
				
				markersRect=new Display.Rectangle[2];
				markersCenter=new Display.Point[2];
				// The loop is bounded by ballsRect.Length and sized from the balls sheet, so
				// markersRect gets the same two regions as ballsRect and must be no shorter than
				// it.
				for(int i=0;i<ballsRect.Length;i++)
				{
					markersRect[i]=display.getRect(balls.width*i/ballsRect.Length,0,balls.width/ballsRect.Length, balls.height);
				}
				markersCenter[0]=display.getPoint(3,3); markersCenter[1]=display.getPoint(3,3);


					
                // Five portraits; this count also sets the number of rows in the per-character
                // frame tables below.
                characterPic = new Display.Image[] {//pic to be displayed
					display.loadImage("playerPortrait0.gif",false),
					display.loadImage("playerPortrait1.gif",false),
					display.loadImage("playerPortrait2.gif",false),
					display.loadImage("playerPortrait3.gif",false),
					display.loadImage("playerPortrait4.gif",false),
				};
				


				// Kept at the same count as characterPic, because the frame tables get one row per
				// portrait, not per sheet.
				characterSprites=new Display.Image[] {
					display.loadImage("playerSprites0.gif",true), 
					display.loadImage("playerSprites1.gif",true),
					display.loadImage("playerSprites2.gif",true),
					display.loadImage("playerSprites3.gif",true),
					display.loadImage("playerSprites4.gif",true),
				};
				

				terrains=new Display.Image[] {
					display.loadImage("court0.gif",false),
					display.loadImage("court1.gif",false),
					display.loadImage("court2.gif",false),
					display.loadImage("court3.gif",false),
				};
				
				// Order follows panelsInd, from ace to winner.
				panelDisplays=new Display.Image[] {
					display.loadImage("panelAce.gif",false),
					display.loadImage("panelAdvantageP1.gif",false),
					display.loadImage("panelAdvantageCpu.gif",false),
					display.loadImage("panelCpu.gif",false),
					display.loadImage("panelDeuce.gif",false),
					display.loadImage("panelFault.gif",false),
					display.loadImage("panelGame.gif",false),
					display.loadImage("panelMatch.gif",false),
					display.loadImage("panelNet.gif",false),
					display.loadImage("panelP1.gif",false),
					display.loadImage("panelSet.gif",false),
					display.loadImage("panelWinner.gif",false),
				};
				

				// Loaded right before trophiesRect, which reads its width and height.
				trophies=display.loadImage("trophies.gif",true);
				// Three equal columns of the trophies sheet; a width of 90 gives x 0, 30 and 60,
				// each 30 wide.
				trophiesRect=new Display.Rectangle[] 
				{
					display.getRect(0,0,trophies.width/3,trophies.height),
					display.getRect(trophies.width/3,0,trophies.width/3,trophies.height),
					display.getRect(2*trophies.width/3,0,trophies.width/3,trophies.height)
				};

				// The row count follows the portrait array, so characterPic and characterSprites
				// must keep the same length for every sheet to get a row.
				characterSpritesCenter=new Display.Point[characterPic.Length][];
				characterSpritesRect=new Display.Rectangle[characterPic.Length][];
			for( byte j=0;j<characterSpritesCenter.Length;j++)
			{ 
				// Every character gets the same 30 anchor points, one per PlayersSpritesInd value.
				// The ground hit frames 19 and 20 use y 13 where the others use 25 or 26, matching
				// their rects, which start at row 69 instead of 56.
				characterSpritesCenter[j]=new Display.Point[] {
					//Upserve		Down
					display.getPoint(19,25), display.getPoint(5, 25), display.getPoint(10,25),//0
					display.getPoint(7,25), display.getPoint(12,25), display.getPoint(10,25), 
					//UpHit			RunRigth
					display.getPoint(9,26), display.getPoint(7,26), display.getPoint(13,26),//6
					display.getPoint(7,26), display.getPoint(6,26), display.getPoint(8,26),
					display.getPoint(11,26), display.getPoint(6,26), display.getPoint(18,26), 
					display.getPoint(9,26), display.getPoint(9,26), display.getPoint(17,26), 
                    display.getPoint(7,26), display.getPoint(33, 13), display.getPoint(2, 13), 
					display.getPoint(6,26), display.getPoint(8,26), display.getPoint(11,26), 
					display.getPoint(7,26), display.getPoint(8,26), display.getPoint(6,26),
					display.getPoint(8,26), display.getPoint(9,26), display.getPoint(7,26)};
			}				
			
			
				for (byte j = 0; j < characterSpritesRect.Length; j++)
				{
					// All five sheets share one frame layout, since every row is built from the
					// same values. Each entry passes four pixel values and null to a different
					// getRect overload than the width-based calls above. The values move down the
					// sheet row by row, from row 1 for the serves to row 86 for the waiting
					// frames.
					characterSpritesRect[j]=new Display.Rectangle[] {
						//Upserve
						display.getRect(32,1,55,27,null), display.getRect(57,1,73,27,null), display.getRect(74,1,93,27,null),
						//Down 
						display.getRect(108,1,130,27,null), display.getRect(131,1,149,27,null), display.getRect(150,1,175,27,null),
						//Up hit
						display.getRect(1,28,17,55,null), display.getRect(18,28,40,55,null), display.getRect(40,28,62,55,null),
						display.getRect(62,28,81,55,null), display.getRect(82,28,97,55,null), display.getRect(98,28,113,55,null),
						display.getRect(114,28,133,55,null), display.getRect(160,28,178,55,null), display.getRect(179,28,205,55,null), 
						display.getRect(206,28,229,55,null), display.getRect(2,56,18,83,null), display.getRect(21,56,47,83,null),
						display.getRect(48,56,69,83,null),
						display.getRect(86,69,122,83,null),display.getRect(123,69,159,83,null),
						display.getRect(161,56,177,83,null), display.getRect(178,56,205,83,null),display.getRect(206,56,225,83,null),
						display.getRect(2,86,17,111,null), display.getRect(18,86,34,111,null), display.getRect(36,86,51,111,null),
						display.getRect(54,86,70,111,null), display.getRect(72,86,88,111,null), display.getRect(91,86,107,111,null), 
					};
				}			
					// Three frames, one per MachineSpritesInd value, starting at x 0, 30 and 60.
					machineSpritesRect=new Display.Rectangle[]
				{
					display.getRect(0,0,29,29,null),display.getRect(30,0,59,29,null),display.getRect(60,0,89,29,null),
				};

				// All three machine frames share the anchor (14,25).
				machineSpritesCenter=new Display.Point[]
				{
					display.getPoint(14,25),display.getPoint(14,25),display.getPoint(14,25),
				};
				

		} //metodo
	} //clase
} // end namespace
