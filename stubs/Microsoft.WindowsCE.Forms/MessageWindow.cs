// Stands in for Microsoft.WindowsCE.Forms.MessageWindow and Message: a hidden native window
// whose messages are handed to the virtual WndProc.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr HWnd;
    }

    public class MessageWindow
    {
        readonly Window window;
        bool created;

        public MessageWindow()
        {
            window = new Window(this);
            window.CreateHandle(new CreateParams { Caption = "" });
            // Messages sent while the handle is made would reach a subclass whose constructor
            // has not run yet, so only later ones are handed on.
            created = true;
        }

        public IntPtr Hwnd
        {
            get { return window.Handle; }
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        class Window: NativeWindow
        {
            readonly MessageWindow owner;

            public Window(MessageWindow owner)
            {
                this.owner = owner;
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if (owner.created)
                {
                    Message message = new Message { Msg = m.Msg, WParam = m.WParam, LParam = m.LParam, HWnd = m.HWnd };
                    owner.WndProc(ref message);
                }
                base.WndProc(ref m);
            }
        }
    }
}
