/*
 * Abstract base for positioned on-screen controls. It stores bounds, image, hover and enabled
 * state, hit-tests pointer coordinates against its rectangle, and raises Click on a mouse-up
 * inside it. Subclasses supply draw and may replace either handler.
 */
using System;
using CuteTennis1;

namespace CuteTennis1.XyControls
{
    public abstract class XyControl
    {
		public int X;
		public int Y;
		public int Width;
		public int Height;
        public Displays.Display.Image images;
		public bool mouseOver;
        public bool Enabled = true;
        public event EventHandler Click;

        public XyControl()
        {
        }

        public virtual bool mouseMoveAt(int pX, int pY)
        {
            // Left and top edges count as inside, right and bottom edges do not: with X 10 and
            // Width 20, pX 29 hits and pX 30 misses.
            mouseOver = ((X <= pX) && (X + Width > pX) && (Y <= pY) && (Y + Height > pY));
            return mouseOver;
        }

        public virtual bool mouseUpAt(int pX, int pY)
        {
            // A release inside the control returns true even when the control is disabled, so the
            // event counts as handled without raising Click, and hover is cleared afterwards.
            mouseOver = ((X <= pX) && (X + Width > pX) && (Y <= pY) && (Y + Height > pY));
            if (mouseOver)
            {
                if (Enabled)
                {
                    Click(this, EventArgs.Empty);
                }
                mouseOver = false;
                return true;
            }
            return false;
        }

        public abstract void draw(Displays.Display display);
    }
}
