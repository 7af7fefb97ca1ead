/*
 * A static picture control that draws a whole image, or one region of it when a rectangle is
 * supplied. It returns false from both pointer handlers, so it never takes input.
 */
using System.Drawing;
using CuteTennis1.Displays;

namespace CuteTennis1.XyControls
{
    public class XyImage: XyControl
    {
        Display.Rectangle rectangle;

        public XyImage(int X, int Y, Display.Image image):base()
        {
            this.X = X;
            this.Y = Y;
            this.Width = image.width;
            this.Height = image.height;
            this.images = image;
        }

        public XyImage(int X, int Y, Display.Image image, Display.Rectangle rectangle)
            : base()
        {
            this.X = X;
            this.Y = Y;
            // Width and Height come from the full image even when only a region is drawn, so the
            // bounds can be larger than what appears on screen.
            this.Width = image.width;
            this.Height = image.height;
            this.images = image;
            this.rectangle = rectangle;
        }

        public override void draw(Displays.Display display) 
        {
            // The three-argument constructor leaves rectangle null, and that selects drawing the
            // whole image.
            if (this.rectangle != null)
            {
                display.drawImage(this.images, this.X, this.Y, this.rectangle);
                return;
            }
            display.drawImage(this.images, this.X, this.Y);
        }
        public override bool mouseMoveAt(int pX, int pY) { return false; }
        public override bool mouseUpAt(int pX, int pY) { return false; }
    }
}
