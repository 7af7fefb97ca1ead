/*
 * A multi-state button that cycles through several three-frame image strips, one strip per state,
 * and moves to the next strip on every enabled click. Frames are laid out and chosen as in
 * XyButton, normal, hover and disabled, but the strip drawn is allImages[selection].
 */
using System;
using System.Drawing;
using CuteTennis1.Displays;

namespace CuteTennis1.XyControls
{
    public class XySwitch: XyControl
    {
		Display.Rectangle normalRect;
		Display.Rectangle overRect;
		Display.Rectangle disabledRect;
        public Display.Image[] allImages;
        public int selection = 0;

        public XySwitch(int x, int y, Displays.Display display, Display.Image[] allImages, int selectionInd)
            : base()
        {
            this.X = x;
            this.Y = y;
            this.Enabled = true;
            this.allImages = allImages;
            // The size comes from the first strip because selection is still 0 at this point, and
            // every strip is then drawn with these same three rectangles.
            this.Width = allImages[selection].width / 3;
            this.Height = allImages[selection].height;
            normalRect = display.getRect(0, 0, this.Width, this.Height);
            overRect = display.getRect(this.Width, 0, this.Width, this.Height);
            disabledRect = display.getRect(2 * this.Width, 0, this.Width, this.Height);
            selection = selectionInd;
            // Subscribing its own handler lets the inherited mouseUpAt advance the state, and that
            // handler only raises Click while Enabled is true.
            Click += new EventHandler(XySwitch_Click);
        }

        public override void draw(Displays.Display display) 
        {
            if (!this.Enabled)
            {
                display.drawImage(this.allImages[selection], this.X, this.Y, disabledRect);
                return;
            }
            if (this.mouseOver)
            {
                display.drawImage(this.allImages[selection], this.X, this.Y, overRect);
                return;
            }
            display.drawImage(this.allImages[selection], this.X, this.Y, normalRect);
        }

        private void XySwitch_Click(object sender, EventArgs e)
        {
            // Wraps around: with three strips the selection goes 0, 1, 2 and back to 0.
            this.selection = (this.selection+1)%this.allImages.Length;
        }

    }
}
