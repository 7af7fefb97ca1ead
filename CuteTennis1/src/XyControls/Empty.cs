/*
 * A placeholder control that draws nothing and ignores pointer input, since both handlers report
 * no hit.
 */
using CuteTennis1.Displays;

namespace CuteTennis1.XyControls
{
    public class Empty: XyControl
    {
        public Empty():base()
        {
        }

        public override void draw(Displays.Display display) { }
        public override bool mouseMoveAt(int pX, int pY) 
        {
            return false;
        }
        public override bool mouseUpAt(int pX, int pY) 
        {
            return false;
        }
    }
}
