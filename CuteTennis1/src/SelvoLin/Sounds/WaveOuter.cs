/*
 * Plays WAV files through the Windows CE waveOut API. Loading a sound reads the whole file into a
 * pinned byte array and parses its format fields. play opens the first output device that accepts
 * that format, with device notifications posted to a hidden message window. It then prepares and
 * writes one header that covers the sample data and records the header in soundsPlaying under the
 * device handle. The window's WndProc requeues looping buffers or unprepares and closes the
 * device, and it drops the entry once the close arrives. stopAll resets, unprepares and closes
 * every device still recorded.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using CuteTennis1;

namespace SelvoLin.Sounds
{
    class WaveOuter: Base
    {
        /// <summary>
        /// Its Hwnd is given to waveOutOpen as the callback target, so completion and close
        /// notifications for every device opened by play reach SoundMessageWindow.WndProc.
        /// </summary>
        protected SoundMessageWindow m_msgWindow = null;
        /// <summary>
        /// Tells waveOutOpen that dwCallback is a window handle, so notifications arrive as window
        /// messages rather than function calls.
        /// </summary>
        const uint CALLBACK_WINDOW = 0x00010000;

        

        /// <summary>
        /// Hidden window that receives the driver's WOM_* messages and keeps soundsPlaying in step
        /// with the devices that are actually open.
        /// </summary>
        public class SoundMessageWindow: MessageWindow
        {
            /// <summary>
            /// Message codes the waveOut driver posts to the callback window when a device opens,
            /// closes, or returns a finished buffer.
            /// </summary>
            public const int WOM_OPEN = 0x3BB;
            public const int WOM_CLOSE = 0x3BC;
            public const int WOM_DONE = 0x3BD;

            protected WaveOuter wo = null;

            public SoundMessageWindow(WaveOuter wo)
            {
                this.wo = wo;
            }

            protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
            {
                
                // For WOM_* messages WParam carries the device handle, which is also the key under
                // which play stored that device's header.
                IntPtr hwo = msg.WParam;
                Wave.WAVEHDR hdr = (Wave.WAVEHDR)wo.soundsPlaying[(int)hwo];
                switch (msg.Msg)
                {
                    case WOM_DONE:
                            // dwUser is 1 only for looping sounds; a finished loop buffer is
                            // queued again while sound is on, otherwise its header is unprepared
                            // and the device closed.
                            if (hdr.dwUser == 1 && wo.on)
                            {
                                waveOutWrite(hwo, hdr, (uint)Marshal.SizeOf(hdr));
                            }
                            else
                            {
                                waveOutUnprepareHeader(hwo, hdr, (uint)Marshal.SizeOf(hdr));
                                // Closing makes the driver post WOM_CLOSE, and that branch removes
                                // the entry.
                                waveOutClose(hwo);
                            }
                        break;
                    case WOM_CLOSE:
                        // Only at this point does the device leave soundsPlaying, so stopAll still
                        // sees devices whose close is pending.
                        wo.soundsPlaying.Remove((int)hwo);
                        break;
                    case WOM_OPEN:
                        break;
                }
                base.WndProc (ref msg);
            }
        }

        /// <summary>
        /// A loaded sound: the raw file bytes, a fixed pointer to them, and the format parsed from
        /// the header.
        /// </summary>
        public class Sound: Base.Sound
        {
            public Wave.WAVEFORMATEX wfex;
            public byte[] mem;
            public IntPtr pointer;

            public Sound(string path, bool isFullPath)
            {
                if (!isFullPath)
                {
                    // A relative name resolves to a sounds folder beside the running assembly, for
                    // example sounds\hit.wav next to the executable.
                    path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\sounds\\" + path;
                }
                FileStream fs = new FileStream(path, FileMode.Open);
                mem = new byte[fs.Length];
                fs.Read(mem, 0, (int)fs.Length);
                fs.Close();
              
                // The driver reads the samples asynchronously through a raw address, so the array
                // is pinned to keep the garbage collector from moving it during playback.
                GCHandle h = GCHandle.Alloc(mem, GCHandleType.Pinned);
                pointer = h.AddrOfPinnedObject();
                
                wfex = new Wave.WAVEFORMATEX();
                // The format fields are read from fixed offsets 20 to 34, which assumes the
                // canonical 44-byte WAV header with the fmt chunk first.
                wfex.wFormatTag = BitConverter.ToUInt16(mem, 20);
                wfex.nChannels = BitConverter.ToUInt16(mem, 22);
                wfex.nSamplesPerSec = BitConverter.ToUInt32(mem, 24);
                wfex.nAvgBytesPerSec = BitConverter.ToUInt32(mem, 28);
                wfex.nBlockAlign = BitConverter.ToUInt16(mem, 32);
                wfex.wBitsPerSample = BitConverter.ToUInt16(mem, 34);
            }

            public void Stop()
            {
            }

        }

        
       
        [DllImport("coredll.dll")]
        protected static extern int waveOutGetNumDevs();
        [DllImport("coredll.dll")]
        static extern Wave.MMSYSERR waveOutOpen(ref IntPtr phwo, uint uDeviceID, Wave.WAVEFORMATEX pwfx, IntPtr dwCallback, uint dwInstance, uint fdwOpen);
        [DllImport("coredll.dll")]
        static extern Wave.MMSYSERR waveOutPrepareHeader(IntPtr hwo, Wave.WAVEHDR pwh, uint cbwh);
        [DllImport("coredll.dll")]
        static extern Wave.MMSYSERR waveOutWrite(IntPtr hwo, Wave.WAVEHDR pwh, uint cbwh);
        [DllImport("coredll.dll")]
        static extern Wave.MMSYSERR waveOutUnprepareHeader(IntPtr hwo, Wave.WAVEHDR pwh, uint cbwh);
        [DllImport("coredll.dll")]
        protected static extern Wave.MMSYSERR waveOutClose(IntPtr hwo);
        [DllImport("coredll.dll")]
        protected static extern Wave.MMSYSERR waveOutReset(IntPtr hwo);
        [DllImport("coredll.dll")]
        protected static extern Wave.MMSYSERR waveOutPause(IntPtr hwo);
        [DllImport("coredll.dll")]
        protected static extern Wave.MMSYSERR waveOutRestart(IntPtr hwo);

        /// <summary>
        /// Maps each device handle, cast to int, to the WAVEHDR written to it, so WndProc and
        /// stopAll can find a header from a handle.
        /// </summary>
        IDictionary soundsPlaying;

        public WaveOuter():base()
        {
            soundsPlaying = new ListDictionary();
            m_msgWindow = new SoundMessageWindow(this);
        }

        /// <summary>
        /// Returns false when sound is off or when preparing or writing fails. Each call opens its
        /// own device, so overlapping sounds play on separate handles.
        /// </summary>
        public override bool play(Base.Sound sound, bool loop)
        {
            if (on)
            {
                Sound _sound = (Sound)sound;
                IntPtr hwo = IntPtr.Zero;
                Wave.WAVEHDR header = new Wave.WAVEHDR();
                // Skips the 44-byte header, so a 10,044-byte file gives a buffer of 10,000 sample
                // bytes.
                header.lpData = (IntPtr)((int)_sound.pointer + 44);
                header.dwBufferLength = (uint)(_sound.mem.Length - 44);
                // WndProc reads dwUser to decide whether a finished buffer is played again.
                header.dwUser = (uint)(loop ? 1 : 0);
                // Tries the devices in order and keeps the first one that accepts this format. If
                // none does, hwo stays IntPtr.Zero for the calls that follow.
                for (uint i = 0; i < waveOutGetNumDevs(); i++)
                {
                    if (i == waveOutGetNumDevs())
                    {
                        return false;
                    }
                    if (waveOutOpen(ref hwo, i, _sound.wfex, m_msgWindow.Hwnd, 0, CALLBACK_WINDOW) == Wave.MMSYSERR.NOERROR)
                    {
                        break;
                    }
                }


                // A header must be prepared before it can be written, and it stays prepared until
                // WndProc or stopAll unprepares it.
                if (waveOutPrepareHeader(hwo, header, (uint)Marshal.SizeOf(header)) != Wave.MMSYSERR.NOERROR)
                {
                    return false;
                }

                // Write the header
                if (waveOutWrite(hwo, header, (uint)Marshal.SizeOf(header)) != Wave.MMSYSERR.NOERROR)
                {
                    return false;
                }

                // The entry is added only after a successful write, so a sound that failed to
                // start is never tracked.
                soundsPlaying.Add((int)hwo, header);

                return header != null;
            }
            return false;
        }

        public override bool stopAll()
        {
            Wave.WAVEHDR header;
            bool closed = true;
            // Entries are removed only when WOM_CLOSE arrives, so the dictionary still holds them
            // during this loop. A device closes only once its buffers are returned and unprepared.
            foreach (int hwo in soundsPlaying.Keys)
            {
                header = (Wave.WAVEHDR)soundsPlaying[hwo];
                // The reset stops playback and hands queued buffers back, so the unprepare and
                // close that follow are not refused for buffers still in use.
                waveOutReset((IntPtr)hwo);
                waveOutUnprepareHeader((IntPtr)hwo, header, (uint)Marshal.SizeOf(header));
                // The result is true only if every close succeeds, and it is true when nothing is
                // playing.
                closed &= waveOutClose((IntPtr)hwo) == Wave.MMSYSERR.NOERROR;
            }
            return closed;
        }

        public override Base.Sound loadSound(string path, bool isFullPath)
        {
            return new Sound(path, isFullPath);
        }
    }
}
