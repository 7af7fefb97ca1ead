/*
 * Abstract base for each screen: a subclass paints itself on a Display, repaints one rectangle in
 * update, and reacts to mouse down, move and up at a point.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.Backs {
    public abstract class Back {
        public Display.Point[] screenLimits;

        public abstract void draw(Display display);

        public abstract void update(Display display, Display.Rectangle rect);

		public abstract void mouseDownAt(Display display, Display.Point pnt);
		public abstract void mouseMoveAt(Display display, Display.Point pnt);
		public abstract void mouseUpAt(Display display, Display.Point pnt);

    }
}
