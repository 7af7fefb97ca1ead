/*
 * A control that claims every pointer event wherever it lands, and raises its Click on each
 * mouse-up.
 */
using System;
using CuteTennis1.Displays;

namespace CuteTennis1.XyControls
{
    public class FullScreenClick: XyControl
    {
        /// <summary>
        /// The new keyword hides the base Click, so handlers attached through an XyControl
        /// reference are not raised by this class.
        /// </summary>
        public new event EventHandler Click;

        public FullScreenClick()
            : base()
        {
        }

        public override bool mouseMoveAt(int pX, int pY)
        {
            return true;
        }

        public override bool mouseUpAt(int pX, int pY)
        {
            Click(this, EventArgs.Empty);
            return true;
        }

		public override void draw(Displays.Display display){}
    }
}
