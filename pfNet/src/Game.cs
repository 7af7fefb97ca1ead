/*
 * Its constructor makes a new Form and shows that form's window handle in a message box.
 */
using System.Windows.Forms;

namespace pfNet
{
    public class Game
    {
        public Game()
        {
            Form frm = new Form();
            MessageBox.Show(WinAPI.GetHWnd(frm).ToString());
        }
    }
}
