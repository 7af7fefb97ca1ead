/*
 * Uses the capture calls imported from coredll.dll to get a Control's window handle while leaving
 * mouse capture where it was.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace pfNet
{
    public class WinAPI
    {
        [DllImport("coredll.dll")]
        private static extern IntPtr SetCapture(IntPtr hWnd);


        [DllImport("coredll.dll")]
        private static extern IntPtr GetCapture();

        
        /// <summary>Returns the control's own window handle (an X window under Mono).</summary>
        public static IntPtr GetHWnd(Control ctrl)
        {
            // The window holding capture is saved first and handed back to SetCapture after the
            // toggle, so capture returns to it.
            IntPtr hAddr = WinAPI.GetCapture();
            ctrl.Capture = true;
            ctrl.Capture = false;
            WinAPI.SetCapture(hAddr);

            return ctrl.Handle;
        }
    }
}
