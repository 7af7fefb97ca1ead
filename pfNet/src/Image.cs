/*
 * Loads a surface from a file or a module resource, and saves one to a file, each through one
 * native call. The loaders return null when the native side gives a zero handle; otherwise they
 * return a new Surface around that handle, which its Dispose destroys.
 */
using System;

namespace pfNet
{
    public class Image
    {
        public static Surface LoadImageFromFile(string filename)
        {
            IntPtr retval = PF.image_loadimagefromfile(filename);
            if (retval.ToInt32() == 0)
                return null;
            return new Surface(retval);
        }

        public static Surface LoadImageFromResource(UInt32 resourceID, string resclass, IntPtr hModule)
        {
            IntPtr retval = PF.image_loadimagefromresource(resourceID, resclass, hModule);
            if(retval.ToInt32()==0)
            {
                return null;
            }
            else
            {
                return new Surface(retval);
            }
        }

        /// <summary>
        /// surface must not be null, since its handle is read first; the native bool comes back
        /// with no further check.
        /// </summary>
        public static bool SaveImage(Surface surface, string filename)
        {
            return PF.image_saveimage(surface.uObject(), filename);
        }

    }
}
