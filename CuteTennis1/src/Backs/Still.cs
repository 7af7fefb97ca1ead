/*
 * A screen that is one still image: draw paints it from the top-left corner, and update repaints
 * only the given rectangle of it at the same place, so a partial redraw lines up with the full
 * one. Mouse events are ignored.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Backs {
    class Still:Back {
        private Display.Image image;
        
        public Still(Display.Image image) {
            this.image = image;
        }
        
        public override void draw(Display display) {
            display.drawImage(this.image, 0, 0);
        }

        public override void update(Display display, Display.Rectangle rect) {
            display.drawImage(this.image, rect.x, rect.y, rect);
        }

        public override void mouseDownAt(Display display, Display.Point pnt) {
        }

        public override void mouseMoveAt(Display display, Display.Point pnt) {
        }

        public override void mouseUpAt(Display display, Display.Point pnt) {
        }
    }
}
