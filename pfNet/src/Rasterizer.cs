/*
 * Wraps a native rasterizer handle and forwards each drawing, blitting, clipping and pixel call to
 * PF. Each call passes the handle first, then the handles of any Point, Rect or Surface argument,
 * taken from uObject(). Display derives from this class and fills the protected uobj with its
 * display handle, so the same methods draw on a display. The class keeps no drawing state of its
 * own; clipping, blending and render target live only on the native side.
 */
using System;
using System.Drawing;

namespace pfNet
{
    public class Rasterizer
    {
        protected IntPtr uobj;

        public IntPtr uObject()
        {
            return uobj;
        }

        public Rasterizer(IntPtr iuobj)
        {
            uobj = iuobj;
        }

        /// <summary>
        /// renderTarget must not be null. A zero result leaves uobj at IntPtr.Zero, so the object
        /// still exists but every later call passes zero.
        /// </summary>
        public Rasterizer(Surface renderTarget)
        {
            IntPtr retval = PF.rasterizer_create(renderTarget.uObject());
        if(retval.ToInt32() != 0)
            {
                uobj = retval;
            }
        }

        public void Blit(int destX, int destY, Surface source, Rect srcRect)
        {
            PF.rasterizer_blitusingcoords(uobj, destX, destY, source.uObject(), srcRect.uObject());
        }

        public void Blit(Point dest, Surface source, Rect srcRect)
        {
            PF.rasterizer_blitusingpoint(uobj, dest.uObject(), source.uObject(), srcRect.uObject());
        }

        /// <summary>
        /// angle is this method's own copy; the native call receives its address through ref, so
        /// nothing written there reaches the caller.
        /// </summary>
        public void BlitRotated(int destX, int destY, float angle, Surface source)
        {
            PF.rasterizer_blitrotated(uobj, destX, destY, ref angle, source.uObject());
        }

        public void BlitStretch(Rect dest, Surface source, Rect srcRect)
        {
            PF.rasterizer_blitstretch(uobj, dest.uObject(), source.uObject(), srcRect.uObject());
        }

        public void BlitRotatedStretch(int destX, int destY, float angle, Surface source, Surface stretch_surface, Rect srcRect)
        {
            PF.rasterizer_blitrotatedstretchusingcoords(uobj, destX, destY, ref angle, source.uObject(), stretch_surface.uObject(), srcRect.uObject());
        }

        public void BlitRotatedStretch(Point point, float angle, Surface source, Surface stretch_surface, Rect srcRect)
        {
            PF.rasterizer_blitrotatedstretchusingpoint(uobj, point.uObject(), ref angle, source.uObject(), stretch_surface.uObject(), srcRect.uObject());
        }

        public void Clear(UInt16 color)
        {
            PF.rasterizer_clear(uobj, color);
        }

        public void SetPixel(int x, int y, UInt16 color)
        {
            PF.rasterizer_setpixelusingcoords(uobj, x, y, color);
        }

        public void SetPixel(Point point, UInt16 color)
        {
            PF.rasterizer_setpixelusingpoint(uobj, point.uObject(), color);
        }

        public void DrawCircle(int x, int  y, int radius, UInt16 color)
        {
            PF.rasterizer_drawcircleusingcoords(uobj, x, y, radius, color);
        }

        public void DrawCircle(Point point, int radius, UInt16 color)
        {
            PF.rasterizer_drawcircleusingpoints(uobj, point.uObject(), radius, color);
        }

        /// <summary>
        /// Takes a System.Drawing.Point, so it calls the coordinate form with X and Y and creates
        /// no native point.
        /// </summary>
        public void DrawCircle(System.Drawing.Point point, int radius, UInt16 color)
        {
            PF.rasterizer_drawcircleusingcoords(uobj, point.X, point.Y, radius, color);
        }

        public void DrawLine(int x1, int y1, int x2, int y2, UInt16 color)
        {
            PF.rasterizer_drawlineusingcoords(uobj, x1, y1, x2, y2, color);
        }

        public void DrawLine(Point point1, Point point2, UInt16 color)
        {
            PF.rasterizer_drawlineusingpoints(uobj, point1.uObject(),  point2.uObject(), color);
        }

        public void DrawHLine(int x, int y, int length, UInt16 color)
        {
            PF.rasterizer_drawhlineusingcoords(uobj, x, y, length, color);
        }

        public void DrawHLine(Point point, int length, UInt16 color)
        {
            PF.rasterizer_drawhlineusingpoint(uobj, point.uObject(), length, color);
        }

        public void DrawVLine(int x, int y, int length, UInt16 color)
        {
            PF.rasterizer_drawvlineusingcoords(uobj, x, y, length, color);
        }

        public void DrawVLine(Point point, int length, UInt16 color)
        {
            PF.rasterizer_drawvlineusingpoint(uobj, point.uObject(), length, color);
        }

        public void DrawRect(int x1, int y1, int x2, int y2, UInt16 color)
        {
            PF.rasterizer_drawrectusingcoords(uobj, x1, y1, x2, y2, color);
        }

        public void DrawRect(Rect rect, UInt16 color)
        {
            PF.rasterizer_drawrectusingrect(uobj, rect.uObject(), color);
        }

        public void FillRect(int x1, int y1, int x2, int y2, UInt16 color)
        {
            PF.rasterizer_fillrectusingcoords(uobj, x1, y1, x2, y2, color);
        }

        public void FillRect(Rect rect, UInt16 color)
        {
            PF.rasterizer_fillrectusingrect(uobj, rect.uObject(), color);
        }

        public UInt16 GetPixel(int x, int y)
        {
            return PF.rasterizer_getpixel(uobj, x, y);
        }

        /// <summary>
        /// Being static, it reads a pixel through any rasterizer or display handle without a
        /// wrapper object; the handle is passed as given.
        /// </summary>
        public static UInt16 GetPixel(IntPtr intp, int x, int y)
        {
            return PF.rasterizer_getpixel(intp, x, y);
        }

        /// <summary>
        /// Each call wraps the native clipping handle in a new Rect, or returns null when that
        /// handle is zero.
        /// </summary>
        public Rect GetClipping()
        {
            IntPtr retval = PF.rasterizer_getclipping(uobj);
            if (retval.ToInt32() == 0)
                return null;
            return new Rect(retval);
        }

        public void SetBlending(byte alpha)
        {
            PF.rasterizer_setblending(uobj, alpha);
        }

        public void SetClipping(Rect rect)
        {
            PF.rasterizer_setclipping(uobj, rect.uObject());
        }

        public void SetDefaultShader()
        {
            PF.rasterizer_setdefaultshader(uobj);
        }

        /// <summary>
        /// Display declares its own SetRenderTarget with the same signature, which hides this one.
        /// Which native call runs therefore depends on whether the reference is typed as Display or
        /// as Rasterizer.
        /// </summary>
        public Surface SetRenderTarget(Surface target)
        {
            IntPtr retval = PF.rasterizer_setrendertarget(uobj, target.uObject());
            if (retval.ToInt32() == 0)
                return null;
            return new Surface(retval);
        }
    }
}
