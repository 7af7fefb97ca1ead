/*
 * Wraps a native surface handle that the constructors create or adopt and that Dispose destroys.
 * Image loading, displays, rasterizers and Clone hand back new Surface objects around handles they
 * get from PF. Every member reads width, height and color mask from the native side on each call.
 */
using System;

namespace pfNet
{
    public class Surface : IDisposable
    {
        private IntPtr uobj;

        public IntPtr uObject()
        {
            return uobj;
        }

        /// <summary>
        /// Stores the native result without a check, so a failed create leaves uobj at zero, the
        /// same state the checked constructors elsewhere keep.
        /// </summary>
        public Surface(UInt32 width, UInt32 height)
        {
            uobj = PF.surface_create(width, height);
        }

        public void Dispose()
        {
            PF.surface_destroy(uobj);
            uobj = IntPtr.Zero;
        }

        public Surface(IntPtr iuobj)
        {
                uobj = iuobj;
        }

        public Surface Clone()
        {
            IntPtr retval = PF.surface_clone(uobj);
            if(retval.ToInt32() == 0)
                return null;
            return new Surface(retval);
        }

        /// <summary>
        /// Height and Width cast the native UInt32 to int, while GetHeight and GetWidth return it
        /// unsigned; rect uses the latter with its own casts.
        /// </summary>
        public int Height
        {
            get
            {
                return (int)PF.surface_getheight(uobj);
            }
        }

        public int Width
        {
            get
            {
                return (int)PF.surface_getwidth(uobj);
            }
        }

        public UInt32 GetHeight()
        {
            return PF.surface_getheight(uobj);
        }

        public UInt32 GetWidth()
        {
            return PF.surface_getwidth(uobj);
        }

        public void SetColorMask(Int32 mask)
        {
            PF.surface_setcolormask(uobj, mask);
        }

        public Int32 GetColorMask()
        {
            return PF.surface_getcolormask(uobj);
        }

        public bool Unlock(bool discard)
        {
            return PF.surface_unlock(uobj, discard);
        }



        /// <summary>
        /// Right and bottom here are width and height, as in Display.Update.
        /// </summary>
        public Rect rect
        {
            get
            {
                return new Rect(0, 0, (int)GetWidth(), (int)GetHeight());
            }
        }




    }
}
