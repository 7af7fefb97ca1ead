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

        
        /// <summary>
        /// Reads the window handle by turning on mouse capture for the control and reading the
        /// capture window back.
        /// </summary>
        public static IntPtr GetHWnd(Control ctrl)
        {
            // Saves the current capture owner so it can be put back after the probe.
            IntPtr hAddr = WinAPI.GetCapture();
            ctrl.Capture = true;
            IntPtr hCaptureWnd = WinAPI.GetCapture();
            // Release comes before SetCapture, so the earlier owner gets capture back last.
            ctrl.Capture = false;
            WinAPI.SetCapture(hAddr);

            return hCaptureWnd;
        }
    }
}
