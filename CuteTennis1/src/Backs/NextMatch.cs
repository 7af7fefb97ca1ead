/*
 * Shows the match list with a frame blinking over the slot of the next terrain.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Backs {
	public class NextMatch:Back {
		private int nextTerrain;
		private int framesLooped;
		private const int framesToShowFrame = 8;

		public NextMatch(int nextTerrain) {
			this.nextTerrain = nextTerrain;
		}

		public override void draw(Display display) {
			display.drawImage(Images.matchList, 0, 0);
			// Counts 0 to 15, so the frame shows for 8 frames and hides for 8.
			framesLooped = (framesLooped +1) % (2*framesToShowFrame);
			if (framesLooped<framesToShowFrame)
				switch (nextTerrain) {
					case 0:
						display.drawImage(Images.matchFrame, 9, 65);
						break;
					case 1:
						display.drawImage(Images.matchFrame, 130, 65);
						break;
					case 2:
						display.drawImage(Images.matchFrame, 9, 193);
						break;
					default:
						display.drawImage(Images.matchFrame, 130, 193);
						break;
				}
		}

		public override void mouseDownAt(Display display, Display.Point pnt) {
		}

		public override void mouseMoveAt(Display display, Display.Point pnt) {
		}

		public override void mouseUpAt(Display display, Display.Point pnt) {
		}

		/// <summary>
		/// Draws nothing for a partial repaint.
		/// </summary>
		public override void update(Display display, Display.Rectangle rect) {
		}
	}
}
