/*
 * Wraps a native rectangle handle. Each constructor asks PF for a new rectangle, and each method
 * forwards this handle, plus any Point or Rect handle, to the matching native call. No coordinates
 * are cached, so width, height, emptiness and containment are the native object's current answer
 * on every call. If a constructor's native create returns zero, uobj stays IntPtr.Zero instead of
 * an exception being thrown.
 */
using System;

namespace pfNet
{
    public class Rect
    {
        private IntPtr uobj;

        public IntPtr uObject()
        {
            return uobj;
        }

        public Rect()
        {
            IntPtr retval = PF.rect_create();
            if(retval.ToInt32()!=0)
            {
                uobj = retval;
            }
        }

        //Wraps the IntPtr returned from a PF.rect call.
        public Rect(IntPtr iuobj)
        {
            uobj = iuobj;
        }
        /// <summary>
        /// Display.Update() and Surface.rect build their full-area rectangles here, for example 0,
        /// 0, 240, 320 for a 240 by 320 surface.
        /// </summary>
        public Rect(Int32 l, Int32 t, Int32 r, Int32 b)
        {
            IntPtr retval = PF.rect_createfromcoords(l, t, r, b);
            if(retval.ToInt32() != 0)
            {
                uobj = retval;
            }
        }
        public Rect(Point p, Int32 w, Int32 h)
        {
            IntPtr retval = PF.rect_createfrompointwidthheight(p.uObject(), w, h);
            if(retval.ToInt32() != 0)
            {
                uobj = retval;
            }
        }
        public Rect(Point p1, Point p2)
        {
            IntPtr retval = PF.rect_createfrompoints(p1.uObject(), p2.uObject());
            if(retval.ToInt32() != 0)
            {
                uobj = retval;
            }
        }

        public Int32 GetWidth()
        {
            return PF.rect_getwidth(uobj);
        }

        public Int32 GetHeight()
        {
            return PF.rect_getheight(uobj);
        }

        public bool IsEmpty()
        {
            return PF.rect_isempty(uobj);
        }

        /// <summary>
        /// p must not be null, since its handle is read before the native call.
        /// </summary>
        public bool Contains(Point p)
        {
            return PF.rect_contains(uobj, p.uObject());
        }

        /// <summary>
        /// Extend, Intersect, MoveTo, Set and Translate return nothing, so their effect shows only
        /// through later calls on this Rect; any argument is passed by handle.
        /// </summary>
        public void Extend(Point p)
        {
            PF.rect_extendusingpoint(uobj, p.uObject());
        }

        public void Extend(Rect r)
        {
            PF.rect_extendusingrect(uobj, r.uObject());
        }

        public void Intersect(Rect r)
        {
            PF.rect_intersect(uobj, r.uObject());
        }

        public void MoveTo(Int32 x, Int32 y)
        {
            PF.rect_movetocoords(uobj, x, y);
        }

        public void MoveTo(Point p)
        {
            PF.rect_movetopoint(uobj, p.uObject());
        }

        public void Set(Int32 l, Int32 t, Int32 r, Int32 b)
        {
            PF.rect_set(uobj, l, t, r, b);
        }

        public void Translate(Int32 dx, Int32 dy)
        {
            PF.rect_translateusingdeltas(uobj, dx, dy);
        }

        public void Translate(Point p)
        {
            PF.rect_translateusingpoint(uobj, p.uObject());
        }


    
    }
}
