/*
 * Wraps a native point handle and sends every change to the native side; no coordinates are kept
 * in managed memory. If the native create fails, the handle stays IntPtr.Zero instead of an
 * exception being thrown, and later calls pass that zero on. Rect, Rasterizer and the + operator
 * read the handle through uObject().
 */
using System;

namespace pfNet
{
    public class Point
    {
        private IntPtr uobj;

        public IntPtr uObject()
        {
            return uobj;
        }

        public Point()
        {
            IntPtr retval = PF.point_create();
            if(retval.ToInt32()!=0)
            {
                uobj = retval;
            }
        }

        public Point(IntPtr iuobj)
        { 
            uobj = iuobj;
        }

        public Point(Int32 ax, Int32 ay)
        {
            IntPtr retval = PF.point_createfromcoords(ax, ay);
            if(retval.ToInt32()!=0)
            {
                uobj = retval;
            }
        }

        public Point(System.Drawing.Point point)
        {
            IntPtr retval = PF.point_createfromcoords(point.X, point.Y);
            if (retval.ToInt32() != 0)
            {
                uobj = retval;
            }
        }

        public void Set(Int32 ax, Int32 ay)
        {
            PF.point_set(uobj, ax, ay);
        }

        public void Translate(Int32 dx, Int32 dy)
        {
            PF.point_translate(uobj, dx, dy);
        }

        /// <summary>
        /// Both operands must be non-null, since their handles are read before the native call; a
        /// zero result becomes null.
        /// </summary>
        public static Point operator+(Point p1, Point p2) 
	    {
            IntPtr retval = PF.point_opoverrideplus(p1.uObject(), p2.uObject());
            if (retval.ToInt32() == 0)
                return null;
            return new Point(retval);
	    }




    }
}
