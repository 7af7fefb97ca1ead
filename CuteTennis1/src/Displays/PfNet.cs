/*
 * Drawing back end on the pfNet library. The constructor creates a pfNet display on the form with
 * normal orientation and discard swapping. beginDraw calls GetBackBuffer and finishDraw calls
 * Update, so draws fall between them. Images are pfNet surfaces with an optional colour mask,
 * colours are 16-bit values from PFUtility.color, and rectangles keep a pfNet.Rect made of
 * corners. Like the other back end, every method casts its arguments to these nested types.
 */
using System;
using pfNet;

namespace CuteTennis1.Displays {
	class PfNet:Display {
		public pfNet.Display display;

		public PfNet(System.Windows.Forms.Form form) {
			DisplayParameters displayParams = new DisplayParameters(
				Orientation.ORIENTATION_NORMAL
				, SwapEffect.SWAP_DISCARD);
			display = pfNet.Display.Create(form, displayParams);
		}

		override public Display.Image loadImage(string name, bool hidePink) {
			// hidePink picks whether the surface gets the magenta mask.
			return new PfNet.Image("images\\" + name
				, hidePink?new PfNet.Color(255, 0, 255):null);
		}

		override public Display.Rectangle getRect(int x, int y, int width, int height) {
			return new PfNet.Rectangle(x, y, width, height);
		}
		override public Display.Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull) {
			return new PfNet.Rectangle(x0, y0, x1, y1, null);
		}

		override public Display.Point getPoint(int x, int y) {
			return new PfNet.Point(x, y);
		}

		override public Display.Color getColor(byte R, byte G, byte B) {
			return new PfNet.Color(R, G, B);
		}

		override public void clear(Display.Color color) {
			display.Clear(((PfNet.Color) color).color);
		}


		override public void drawImage(Display.Image image, int dX, int dY, Display.Rectangle src) {
			display.Blit(dX, dY, ((PfNet.Image) image).surface, ((PfNet.Rectangle) src).rect);
		}

		override public void drawImage(Display.Image image, int dX, int dY) {
			// Without a source rectangle, the image's whole rectangle is blitted.
			display.Blit(dX, dY, ((PfNet.Image) image).surface,
				((PfNet.Rectangle) ((PfNet.Image) image).fullRect).rect
				);
		}

		override public void drawImageRotated(Display.Image image, int dX, int dY, double angle) {
			// The angle goes to pfNet as a float.
			display.BlitRotated(dX, dY, (float) angle, ((PfNet.Image) image).surface);
		}

		override public void drawLineH(int x, int y, int length, Display.Color color) {
			display.DrawHLine(x, y, length, ((PfNet.Color) color).color);
		}

		override public void drawPixel(int x, int y, Display.Color color) {
			display.SetPixel(x, y, ((PfNet.Color) color).color);
		}

		override public void beginDraw() {
			display.GetBackBuffer();
		}

		override public void finishDraw() {
			display.Update();
		}


		override public void dispose() {
			display.Dispose();
		}

		public class Image:Display.Image {
			public pfNet.Surface surface;

			public Image(string name, PfNet.Color transparentColor) {
				surface = pfNet.Image.LoadImageFromFile(MainForm.appPath + "\\" + name);
				// A null surface means the file failed to load and becomes an Exception naming it.
				if (surface == null)
					throw new Exception("Unable to load image: " + name);
				if (transparentColor != null)
					surface.SetColorMask(transparentColor.color);
				height = surface.Height;
				width = surface.Width;
			}

			public override Display.Rectangle fullRect {
				get {
					return new PfNet.Rectangle(0, 0, width, height);
				}
			}
		}

		public class Rectangle:Display.Rectangle {
			public pfNet.Rect rect;
			
			public Rectangle(int x, int y, int width, int height) {
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				// pfNet.Rect takes corners, so width and height become right and bottom: (10, 20,
				// 30, 40) gives Rect(10, 20, 40, 60).
				rect = new pfNet.Rect(x, y, x + width, y + height);
			}
			/// <summary>
			/// Corner form: x1 and y1 go into the Rect unchanged, and width and height are derived
			/// from them.
			/// </summary>
			public Rectangle(int x0, int y0, int x1, int y1, object toBeNull) {
				this.x = x0;
				this.y = y0;
				this.width = x1 - x0;
				this.height = y1 - y0;
				rect = new Rect(x0, y0, x1, y1);
			}
			public override bool contains(int pX, int pY) {
				// Containment follows pfNet.Rect.Contains.
				return rect.Contains(new pfNet.Point(pX, pY));
			}
		}

		public class Color:Display.Color {
			public ushort color;

			public Color(byte red, byte green, byte blue) {
				color = pfNet.PFUtility.color(red, green, blue);
			}
		}

		public class Point: Display.Point {
			private int x;
			private int y;

			public Point(int X,int Y) {
				x=X;
				y=Y;
			}

			override public int X { get { return x; } set { x = value; } }
			override public int Y { get { return y; } set { y = value; } }
		}
	}
}
