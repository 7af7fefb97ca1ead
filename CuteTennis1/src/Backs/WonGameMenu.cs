/*
 * End-of-match screen built from a finished Play's game and terrain. It shows the end score board,
 * the winner's head and, for each set played, the games won by both players. It reads the score
 * through Complex, so game.pointSys must be one.
 */
using CuteTennis1.Displays;
using CuteTennis1.PointSystem;

namespace CuteTennis1.Backs {
    public class WonGameMenu : Play {
        int[] numbersTops = new int[]{ 136, 100 };
        int[] numberLefts = new int[] { 85, 108, 131, 154, 177, 200 };

        public WonGameMenu(Play fromPlay) {
            game = fromPlay.game;
            terrain = fromPlay.terrain;
        }
        
        public override void draw(Display display){
            display.drawImage(Images.endScoreboard, 0, 0);
            display.drawImage(game.pointSys.winner.head, 10, 106);
            // Stops at the first set where both counts are zero, or after the last set;
            // numberLefts has six columns. Row 0 is drawn at y 136 and row 1 at y 100.
            for(int i=0;i<((Complex) game.pointSys).gamesWonInSets[0].Length
                &&
                (((Complex) game.pointSys).gamesWonInSets[0][i]!=0
                || ((Complex) game.pointSys).gamesWonInSets[1][i] != 0)
                ;i++){
                for (int j = 0; j < 2; j++) {
                    // The games count picks its digit from Images.numbersRect, so it must be a
                    // valid index there.
                    display.drawImage(Images.numbers, numberLefts[i], numbersTops[j], Images.numbersRect[((Complex)game.pointSys).gamesWonInSets[j][i]]);
                }
            }
        }
        
        public override void mouseDownAt(Display display, Display.Point pnt) {
        }

        public override void mouseMoveAt(Display display, Display.Point pnt) {
        }

        public override void mouseUpAt(Display display, Display.Point pnt) {
        }
    }
}
