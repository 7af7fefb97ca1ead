/*
 * Character selection screen: it draws a background chosen by registration state, five character
 * pictures in a row and a frame around the chosen one. On mouse up it selects the picture under
 * the pointer, and the first choice is random.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Backs {
    public class NewGameMenu:Back {
        /// <summary>
        /// Index into headPosX, headPosY and Images.characterPic.
        /// </summary>
        public int selectedHead;
        int[] headPosX;
        int[] headPosY;

        public NewGameMenu() {
            //head position
            headPosX = new int[] { 0, 48, 96, 144, 192 };
            headPosY = new int[] { 50, 50, 50, 50, 50 };
            // Random.Next(5) returns 0 to 4, one per head position.
            selectedHead = MainForm.random.Next(headPosX.Length);
        }
        
        /// <summary>
        /// Images.characterPic needs at least one picture per head position, since draw and
        /// mouseUpAt index it by head.
        /// </summary>
        public override void draw(Display display) {
			if (MainForm.registration.state == Registration.State.registered)
				display.drawImage(Images.newGameBack, 0, 0);
			else
				display.drawImage(Images.newGameBackLimited, 0, 0);
			
			//draw heads
            for (int i = 0; i < headPosX.Length; i++)
                display.drawImage(Images.characterPic[i], headPosX[i], headPosY[i]);
            //draw selected character
            for (int i = 0; i < headPosX.Length; i++)
                if (selectedHead == i)
                    display.drawImage(Images.playerSelectedFrame,
                        headPosX[i] - 5,
                        headPosY[i] - 5); //5 is a frame offset

        }

        override public void update(Display display, Display.Rectangle rect) {
        }

        public override void mouseDownAt(Display display, Display.Point pnt) {
        }

        public override void mouseMoveAt(Display display, Display.Point pnt) {
        }

        override public void mouseUpAt(Display display, Display.Point pnt) {
            for (int i = 0; i < headPosX.Length; i++) {
                // Strict comparisons leave the picture's border pixels out, and a point outside
                // every picture keeps the old choice. For a 40-pixel-wide picture at x 48, a click
                // at x 60 selects head 1.
                if (pnt.X > headPosX[i] && pnt.Y > headPosY[i]
                    && pnt.X < headPosX[i] + Images.characterPic[i].width
                    && pnt.Y < headPosY[i] + Images.characterPic[i].height)
                    selectedHead = i;
            }
        }
    }
}
