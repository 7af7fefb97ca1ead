using System;
using System.Runtime.InteropServices;

namespace SelvoLin.Sounds
{
    /// <summary>
    /// The waveOut result code and structs that WaveOuter passes to coredll.dll, laid out as the
    /// system's waveOut header lays them.
    /// </summary>
    class Wave
    {
        public enum MMSYSERR: int
        {
            NOERROR = 0
        }

        [StructLayout(LayoutKind.Sequential)]
        public class WAVEHDR
        {
            public IntPtr lpData;
            public uint dwBufferLength;
            public uint dwBytesRecorded;
            public uint dwUser;
            public uint dwFlags;
            public uint dwLoops;
            public IntPtr lpNext;
            public uint reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public class WAVEFORMATEX
        {
            public ushort wFormatTag;
            public ushort nChannels;
            public uint nSamplesPerSec;
            public uint nAvgBytesPerSec;
            public ushort nBlockAlign;
            public ushort wBitsPerSample;
            public ushort cbSize;
        }
    }
}
