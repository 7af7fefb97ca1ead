/*
 * Wraps a native display created for a window handle and inherits every drawing call from
 * Rasterizer, which passes the same protected uobj handle to the native library. Each Create
 * overload calls one of three native constructors and returns null when that call yields a zero
 * handle, so callers must null-check before drawing. Drawing then goes through the inherited
 * methods, and Update hands a rectangle, or the whole display area, to the native update call.
 * Dispose releases the native display and zeroes the handle.
 */
using System;
using System.Windows.Forms;

namespace pfNet
{
    public class Display : Rasterizer, IDisposable
    {
        public Display(IntPtr iuobj):base(iuobj)
         {
         }

        /// <summary>
        /// dp is a copy made when this method is called, so the ref passed to the native call
        /// points at that copy, and nothing the native side writes reaches the caller's variable.
        /// </summary>
        public static Display Create(IntPtr hWnd, DisplayParameters dp)
        {
            IntPtr retval = PF.display_create(hWnd, ref dp);
            // A zero handle becomes a null result rather than a Display wrapping zero; every
            // Create overload does the same.
            if(retval.ToInt32() == 0)
            {
                return null;
            }
            else
            {
                return new Display(retval);
            }
        }

        public static Display Create(IntPtr hWnd)
        {
            IntPtr retval = PF.display_createdefault(hWnd);
            if(retval.ToInt32()==0)
            {
                return null;
            }
            else
            {
                return new Display(retval);
            }


            }

        /// <summary>
        /// Width and height go straight to the native call, unlike DisplayParameters, whose
        /// two-argument constructor fixes them at 240 by 320.
        /// </summary>
        public static Display Create(IntPtr hWnd, uint width, uint height)
        {
         IntPtr retval = PF.display_createwidthheight(hWnd, width, height);
            if(retval.ToInt32()==0)
            {
                return null;
            }
            else
            {

                return new Display(retval);
            }
        }

        /// <summary>
        /// The window handle comes from WinAPI.GetHWnd.
        /// </summary>
        public static Display Create(Control ctrl)
        {

            IntPtr retval = PF.display_createdefault(WinAPI.GetHWnd(ctrl));
            if (retval.ToInt32() == 0)
            {
                return null;
            }
            else
            {

                return new Display(retval);
            }
        }

        public static Display Create(Control ctrl, DisplayParameters dp)
        {
            IntPtr retval = PF.display_create(WinAPI.GetHWnd(ctrl), ref dp);
            if (retval.ToInt32() == 0)
            {
                return null;
            }
            else
            {
                return new Display(retval);
            }
        }

        public static Display Create(Control ctrl, uint width, uint height)
        {
            IntPtr retval = PF.display_createwidthheight(WinAPI.GetHWnd(ctrl), width, height);
            if (retval.ToInt32() == 0)
            {
                return null;
            }
            else
            {

                return new Display(retval);
            }
        }


        /// <summary>
        /// The handle is cleared, so a second Dispose passes zero to the native destroy call.
        /// </summary>
        public void Dispose()
        {
            PF.display_destroy(uobj);
            uobj = IntPtr.Zero;
        }

        /// <summary>
        /// Each call wraps the returned handle in a new Surface object, so two calls give two
        /// distinct managed objects.
        /// </summary>
        public Surface GetBackBuffer()
        {
            IntPtr retval = PF.display_getbackbuffer(uobj);
            if (retval.ToInt32() == 0)
                return null;
            return new Surface(retval);
        }

        public Int32 GetWidth()
        {
            return PF.display_getwidth(uobj);
        }

        public Int32 GetHeight()
        {
            return PF.display_getheight(uobj);
        }

        public Surface SetRenderTarget(Surface target)
        {
            IntPtr retval = PF.display_setrendertarget(uobj, target.uObject());
            if (retval.ToInt32() == 0)
                return null;
            return new Surface(retval);
        }

        /// <summary>
        /// rect must not be null; its handle, which is zero if its own native create failed, is
        /// passed as it is.
        /// </summary>
        public void Update(Rect rect)
        {
            PF.display_update(uobj, rect.uObject());
        }

        /// <summary>
        /// Updates the whole display; right and bottom lie past the last pixel, as in Surface.rect,
        /// so a 240 by 320 display gives 0,0,240,320.
        /// </summary>
        public void Update()
        {
            Rect r = new Rect(0, 0, this.GetWidth(), this.GetHeight());
            Update(r);
        }





    }
}
