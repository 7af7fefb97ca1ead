using System.Runtime.InteropServices;

namespace CuteTennis1
{
	/// <summary>
	/// State of the keys named in the options, read from the handheld once a frame.
	/// </summary>
	public class Input
	{
		[DllImport("coredll.dll")]
		static extern short GetAsyncKeyState(int vKey);

		public bool up, down, left, right, hit, slice, lob;

		public void Update()
		{
			Options o = MainForm.options;
			up = isDown(o.keyUp);
			down = isDown(o.keyDown);
			left = isDown(o.keyLeft);
			right = isDown(o.keyRight);
			hit = isDown(o.keyHit);
			slice = isDown(o.keySlice);
			lob = isDown(o.keyLob);
		}

		static bool isDown(byte key)
		{
			// The high bit tells that the key is down now.
			return (GetAsyncKeyState(key) & 0x8000) != 0;
		}
	}
}
