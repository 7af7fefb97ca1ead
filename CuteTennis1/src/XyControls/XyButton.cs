/*
 * A clickable button drawn from one image strip that holds three equal-width frames side by side:
 * normal, hover and disabled. The constructor sizes the button to one frame and builds a source
 * rectangle for each frame. draw chooses a frame by Enabled first and then by mouseOver, while hit
 * testing and Click come from XyControl.
 */
using System.Drawing;
using CuteTennis1.Displays;

namespace CuteTennis1.XyControls
{
    public class XyButton: XyControl
    {
		Display.Rectangle normalRect;
		Display.Rectangle overRect;
		Display.Rectangle disabledRect;

        public XyButton(int x, int y, Displays.Display display, Display.Image images):base()
        {
            this.X = x;
            this.Y = y;
            this.Enabled = true;
            this.images = images;
            // A 90-pixel-wide strip gives a 30-pixel-wide button, with its frames starting at x 0,
            // 30 and 60.
            this.Width = images.width/3;
            this.Height = images.height;
            normalRect = display.getRect(0, 0, this.Width, this.Height);
            overRect = display.getRect(this.Width, 0, this.Width, this.Height);
            disabledRect = display.getRect(2 * this.Width, 0, this.Width, this.Height);
        }

        public override void draw(Displays.Display display) 
        {
            if (!this.Enabled)
            {
                display.drawImage(this.images, this.X, this.Y, disabledRect);
                return;
            }
            if (this.mouseOver)
            {
                display.drawImage(this.images, this.X, this.Y, overRect);
                return;
            }
            display.drawImage(this.images, this.X, this.Y, normalRect);
        }

    }
}
