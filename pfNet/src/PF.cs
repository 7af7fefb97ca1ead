/*
 * Declares the P/Invoke entry points of the native wrapper DLL that the pfNet classes call. Native
 * objects cross the boundary only as IntPtr handles: create calls return one, and every wrapper
 * that checks the result treats zero as failure. Other calls take a handle as their first
 * argument. Colors travel as 5-6-5 UInt16 values. A bool uses the default DllImport marshalling as
 * a 4-byte Win32 BOOL, and strings use the default CharSet because none is given. Handles for
 * Point, Rect and Surface arguments come from each wrapper's uObject().
 */
using System;

namespace pfNet
{
    /// <summary>
    /// PocketFrog v2.0 Imports 
    /// </summary>
    ///   
    public class PF
    {
    /// <summary>
    /// Test Stuff
    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 increment(Int32 num);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 decrement(Int32 num);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 seven();

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 blonde(Int32 num);


#region display.h --> IntPtr display_create*(); and ...
	    //Display
        [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr display_createdefault(IntPtr hWnd);

	    /// <summary>
	    /// Used by the Display.Create overloads that take a width and height, whether given a
	    /// window handle or a Control.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr display_createwidthheight(IntPtr hWnd, UInt32 width, UInt32 height);

        /// <summary>
        /// The ref passes the address of a DisplayParameters value, whose sequential field layout
        /// must match what the native side reads.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr display_create(IntPtr hWnd, ref DisplayParameters dparams);

	    /// <summary>
	    /// Display.Dispose calls this and then zeroes its handle, so that Display must not be used
	    /// to draw afterwards.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void display_destroy(IntPtr display);

	    /// <summary>
	    /// A zero result makes Display.GetBackBuffer return null; any other value is wrapped in a
	    /// new Surface on each call.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr display_getbackbuffer(IntPtr display);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern UInt32 display_getorientation(IntPtr display);

	    /// <summary>
	    /// Returns Int32, while surface_getwidth returns UInt32; Display.Update() feeds this and
	    /// display_getheight into a 0, 0, width, height Rect.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 display_getwidth(IntPtr display);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 display_getheight(IntPtr display);

	    /// <summary>
	    /// Display.SetRenderTarget passes the target Surface's handle and wraps a non-zero result
	    /// as a new Surface.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr display_setrendertarget(IntPtr display, IntPtr target);

	    /// <summary>
	    /// Takes the area as a native Rect handle from Rect.uObject, not as coordinates.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void display_update(IntPtr display, IntPtr rect);

#endregion



#region utility.h
    /// <summary>
    /// Utility 
    /// </summary>

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern UInt32 gettickcount();

        
#endregion

#region image.h
        /// <summary>
        /// Image
        /// </summary>
        
        
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr image_loadimagefromfile(string filename);

	    /// <summary>
	    /// Image.LoadImageFromResource passes its three arguments through unchanged and returns
	    /// null on a zero handle.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr image_loadimagefromresource(UInt32 resourceID, string resclass, IntPtr hModule);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr image_loadimagefrommem(ref byte pBegin, ref byte pEnd);

	    /// <summary>
	    /// Image.SaveImage returns this bool directly.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool image_saveimage(IntPtr surface, string filename);
#endregion

#region surface.h
        /// <summary>
        /// Surface
        /// </summary>
        
        
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr surface_create(UInt32 width, UInt32 height);

	    /// <summary>
	    /// Surface.Dispose calls this and then zeroes the Surface's handle, so later calls on that
	    /// Surface pass zero.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void surface_destroy(IntPtr surface);
	
	    /// <summary>
	    /// Surface.Clone returns null on zero; otherwise it returns a new Surface holding the
	    /// returned handle.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr surface_clone(IntPtr surface);

	    /// <summary>
	    /// Width and height come back as UInt32. Surface.Width and Surface.Height cast them to int,
	    /// while GetWidth and GetHeight keep the unsigned value.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern UInt32 surface_getwidth(IntPtr surface);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern UInt32 surface_getheight(IntPtr surface);

	    /// <summary>
	    /// The mask travels as Int32 and is read back through surface_getcolormask; Surface keeps
	    /// no copy of it.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void surface_setcolormask(IntPtr surface, Int32 mask);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 surface_getcolormask(IntPtr surface);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool surface_lock(IntPtr surface, ref LockInfo lockinfo, bool bDiscard, IntPtr rect);

	    /// <summary>
	    /// Surface.Unlock returns this result as it is, with bDiscard passed through unchanged.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool surface_unlock(IntPtr surface, bool bDiscard);

        [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr surface_getdc(IntPtr surface, bool bDiscard);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool surface_releasedc(IntPtr surface, IntPtr hdc);

#endregion

#region point.h
        /// <summary>
        /// Point
        /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr point_create();

	    /// <summary>
	    /// Point(Int32, Int32) and Point(System.Drawing.Point) both create through this; the latter
	    /// passes its X and Y.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr point_createfromcoords(Int32 ax, Int32 ay);

	    /// <summary>
	    /// Returns nothing; a Point caches no coordinates, so the native object is the only place
	    /// its values live.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void point_set(IntPtr pPoint, Int32 ax, Int32 ay);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void point_translate(IntPtr pPoint, Int32 dx, Int32 dy);

	    /// <summary>
	    /// operator+ sends both operand handles here and wraps the returned handle in a new Point,
	    /// or returns null when the handle is zero.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr point_opoverrideplus(IntPtr pPoint, IntPtr pPointArg);

#endregion
#region rect.h
        /// <summary>
        /// Rect
        /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rect_create();

	    /// <summary>
	    /// Display.Update() and Surface.rect create their full-area rectangles here as 0, 0, width,
	    /// height.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rect_createfromcoords(Int32 l, Int32 t, Int32 r, Int32 b);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rect_createfromrect(IntPtr r);

	    /// <summary>
	    /// Used by Rect(Point, Int32, Int32); the point arrives as a handle, and width and height
	    /// as plain values.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rect_createfrompointwidthheight(IntPtr p, Int32 w, Int32 h);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rect_createfrompoints(IntPtr p1, IntPtr p2);

	    /// <summary>
	    /// Rect.GetWidth and Rect.GetHeight call these on every read, so results reflect any
	    /// earlier Set, Translate, Extend or Intersect on the same handle.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 rect_getwidth(IntPtr pRect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern Int32 rect_getheight(IntPtr pRect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool rect_isempty(IntPtr pRect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern bool rect_contains(IntPtr pRect,IntPtr point);

	    /// <summary>
	    /// The extend, intersect, move, set and translate calls return nothing, so their effect
	    /// shows only through later calls on pRect's handle.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_extendusingpoint(IntPtr pRect,IntPtr point);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_extendusingrect(IntPtr pRect,IntPtr rect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_intersect(IntPtr pRect,IntPtr rect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_movetocoords(IntPtr pRect,Int32 x, Int32 y);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_movetopoint(IntPtr pRect,IntPtr p);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_set(IntPtr pRect,Int32 l, Int32 t, Int32 r, Int32 b);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_translateusingdeltas(IntPtr pRect,Int32 dx, Int32 dy);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rect_translateusingpoint(IntPtr pRect,IntPtr p);
#endregion
#region rasterizer.h
        /// <summary>
        /// Rasterizer
        /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rasterizer_create(IntPtr renderTarget);

	    /// <summary>
	    /// Used by Rasterizer.Blit with coordinates; source and srcRect arrive as handles, so a
	    /// null Surface or Rect throws in the wrapper before this is reached.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitusingcoords(IntPtr pRasterizer, Int32 destX,Int32 destY,IntPtr source, IntPtr srcRect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitusingpoint(IntPtr pRasterizer,IntPtr dest,IntPtr source,IntPtr srcRect);

	    /// <summary>
	    /// The angle is passed by ref, so the native side gets the address of the wrapper's own
	    /// copy of its float parameter.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitrotated(IntPtr pRasterizer, Int32 destX,Int32 destY,ref float angle, IntPtr source);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitstretch(IntPtr pRasterizer, IntPtr dest,IntPtr source,IntPtr srcRect);

	    /// <summary>
	    /// Like blitrotated, both of these take the angle by ref; stretch_surface is a second
	    /// Surface handle passed beside the source.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitrotatedstretchusingcoords(IntPtr pRasterizer, Int32 destX,Int32 destY,ref float angle,IntPtr source, IntPtr stretch_surface, IntPtr src_rect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_blitrotatedstretchusingpoint(IntPtr pRasterizer, IntPtr point, ref float angle, IntPtr source, IntPtr stretch_surface, IntPtr src_rect);

	    /// <summary>
	    /// The color here and in the drawing calls below is a 5-6-5 UInt16, such as PFUtility.color
	    /// builds.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_clear(IntPtr pRasterizer,UInt16 color);
 
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_setpixelusingcoords(IntPtr pRasterizer,Int32 x, Int32 y, UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_setpixelusingpoint(IntPtr pRasterizer,IntPtr point, UInt16 color);

	    /// <summary>
	    /// Rasterizer.DrawCircle with a System.Drawing.Point also calls this coordinate form,
	    /// passing the point's X and Y.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawcircleusingcoords(IntPtr pRasterizer,Int32 x, Int32 y, Int32 radius, UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawcircleusingpoints(IntPtr pRasterizer,IntPtr point, Int32 radius, UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawlineusingcoords(IntPtr pRasterizer,Int32 x1, Int32 y1, Int32 x2, Int32 y2, UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawlineusingpoints(IntPtr pRasterizer,IntPtr point1,IntPtr point2,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawhlineusingcoords(IntPtr pRasterizer,Int32 x, Int32 y,Int32 length,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawhlineusingpoint(IntPtr pRasterizer,IntPtr point,Int32 length,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawvlineusingcoords(IntPtr pRasterizer,Int32 x,Int32 y,Int32 length,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawvlineusingpoint(IntPtr pRasterizer,IntPtr point,Int32 length,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawrectusingcoords(IntPtr pRasterizer,Int32 x1,Int32 y1,Int32 x2,Int32 y2,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawrectusingrect(IntPtr pRasterizer,IntPtr rect,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_fillrectusingcoords(IntPtr pRasterizer,Int32 x1,Int32 y1,Int32 x2,Int32 y2,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_fillrectusingrect(IntPtr pRasterizer,IntPtr rect,UInt16 color);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_drawvgatext(IntPtr pRasterizer, ref char pFont, string text, Int32 align, Int32 locX, Int32 locY, UInt16 color);

	    /// <summary>
	    /// Reached both by Rasterizer.GetPixel on its own handle and by the static GetPixel, which
	    /// passes whatever handle the caller supplies.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern UInt16 rasterizer_getpixel(IntPtr pRasterizer,Int32 x,Int32 y);

	    /// <summary>
	    /// Rasterizer.GetClipping returns null on zero; otherwise it wraps the result in a new
	    /// Rect.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rasterizer_getclipping(IntPtr pRasterizer);

	    /// <summary>
	    /// The alpha arrives as a single byte, 0 to 255.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_setblending(IntPtr pRasterizer,byte alpha);

	    /// <summary>
	    /// Takes the clip area as a Rect handle, not as coordinates.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]

        public static extern void rasterizer_setclipping(IntPtr pRasterizer, IntPtr rect);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_setdefaultshader(IntPtr pRasterizer);

	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern void rasterizer_setpixelshader(IntPtr pRasterizer, IntPtr shader);

	    /// <summary>
	    /// Rasterizer.SetRenderTarget wraps a non-zero result as a new Surface.
	    /// </summary>
	    [System.Runtime.InteropServices.DllImport("PocketFrogCWrapper.dll")]
        public static extern IntPtr rasterizer_setrendertarget(IntPtr pRasterizer, IntPtr target);

#endregion



    }
}
