/*
 * Drawing back end on System.Drawing. Every draw call goes into an off-screen bitmap the size of
 * the form's client area, and finishDraw copies the whole bitmap onto the form; beginDraw has
 * nothing to do. Magenta (255, 0, 255) is keyed out as transparent through one shared
 * ImageAttributes. The nested Image, Rectangle, Color and Point wrap the System.Drawing types, and
 * the draw methods cast their arguments to them, so objects from another back end throw
 * InvalidCastException.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace CuteTennis1.Displays {
	public class GDI:Display {
		private System.Drawing.Graphics screenGraphics;
		private System.Drawing.Graphics bufferGraphics;
		private Bitmap bufferBmp;
		private ImageAttributes imgAtt;

		public GDI(Form form) {
			// The buffer size is fixed here; later client-size changes don't resize it.
			bufferBmp = new Bitmap(
				form.ClientSize.Width
				, form.ClientSize.Height);
			screenGraphics = form.CreateGraphics();
			bufferGraphics = System.Drawing.Graphics.FromImage(bufferBmp);
			imgAtt = new ImageAttributes();
			// Low and high key are both magenta, so only that exact colour becomes transparent.
			imgAtt.SetColorKey(
				System.Drawing.Color.FromArgb(255, 0, 255),
				System.Drawing.Color.FromArgb(255, 0, 255));
		}

		public override void beginDraw() {
		}

		public override void finishDraw() {
			screenGraphics.DrawImage(bufferBmp, 0, 0);
		}

		public override void clear(Display.Color color) {
			// The brush is disposed after the fill.
			SolidBrush brush = new SolidBrush(((GDI.Color) color).color);
			bufferGraphics.FillRectangle(brush
				, 0, 0
				, bufferBmp.Width
				, bufferBmp.Height);
			brush.Dispose();
		}

		public override void drawImage(Display.Image image, int dX, int dY) {
			// Keyed images use the overload with a destination rectangle and attributes, drawn at
			// their own pixel size; other images are drawn plainly.
			if (((GDI.Image)image).useTransparancy)
				bufferGraphics.DrawImage(
					((GDI.Image)image).image
					, new System.Drawing.Rectangle(dX, dY, image.width, image.height)
					, 0, 0, image.width, image.height
					, GraphicsUnit.Pixel
					, imgAtt);
			else
				bufferGraphics.DrawImage(
					((GDI.Image)image).image
					, dX, dY
				);
		}

		public override void drawImage(Display.Image image, int dX, int dY, Display.Rectangle src) {
			// The destination is as large as the source rectangle, so no scaling happens.
			if (((GDI.Image)image).useTransparancy)
				bufferGraphics.DrawImage(
					((GDI.Image)image).image
					, new System.Drawing.Rectangle(dX, dY, src.width, src.height)
					, src.x, src.y, src.width, src.height
					, GraphicsUnit.Pixel
					, imgAtt);
			else
				bufferGraphics.DrawImage(
					((GDI.Image)image).image
					, dX, dY
					, ((GDI.Rectangle)src).rect
					, GraphicsUnit.Pixel
				);
		}

		public override void drawImageRotated(Display.Image image, int dX, int dY, double angle) {
			// The image is centred on (dX, dY): a 20 by 10 image at (100, 50) starts at (90, 45).
			bufferGraphics.DrawImage(
					((GDI.Image)image).image
					, new System.Drawing.Rectangle(dX - image.width / 2, dY - image.height / 2
						, image.width, image.height)
					, 0, 0, image.width, image.height
					, GraphicsUnit.Pixel
					, imgAtt);
		}

		public override void drawLineH(int x, int y, int length, Display.Color color) {
			// A new Pen is made and disposed on each call.
			Pen pen = new Pen(((GDI.Color) color).color);
			bufferGraphics.DrawLine(pen, x, y, x + length, y);
			pen.Dispose();
		}

		public override void drawPixel(int x, int y, Display.Color color) {
			// Writes straight into the buffer bitmap, outside bufferGraphics.
			bufferBmp.SetPixel(x, y, ((GDI.Color) color).color);
		}

		public override void dispose() {
			bufferGraphics.Dispose();
			screenGraphics.Dispose();
		}
		
		public override Display.Point getPoint(int x, int y) {
			return new GDI.Point(x, y);
		}

		public override Display.Rectangle getRect(int x, int y, int width, int height) {
			return new GDI.Rectangle(x, y, width, height);
		}

		/// <summary>
		/// Corners (10, 20) and (50, 60) give a 40 by 40 rectangle at (10, 20).
		/// </summary>
		public override Display.Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull) {
			return new GDI.Rectangle(x0, y0, x1, y1, null);
		}

		public override Display.Image loadImage(string name, bool hidePink) {
			// Every loaded image gets the magenta key, so its useTransparancy is true; the name is
			// placed under the images folder.
			return new GDI.Image("images\\" + name, new GDI.Color(255, 0, 255));
		}

		public override Display.Color getColor(byte R, byte G, byte B) {
			return new GDI.Color(R, G, B);
		}

		public class Image:Display.Image {
			public Bitmap image;
			public bool useTransparancy;

			public Image(string name, GDI.Color transparentColor) {
				this.useTransparancy = transparentColor!=null;
				try {
					// System.Drawing reads the path as it is, so it gets this system's separators.
					image = new Bitmap((MainForm.appPath + "\\" + name).Replace('\\', System.IO.Path.DirectorySeparatorChar));
				} catch {
					// Any load error becomes an Exception naming the image, and the first error is
					// not kept.
					throw new Exception("Unable to load image: " + name);
				}
				height = image.Height;
				width = image.Width;
			}

			public override Display.Rectangle fullRect {
				get {
					return new GDI.Rectangle(0, 0, width, height);
				}
			}
		}

		public class Rectangle : Display.Rectangle {
			public System.Drawing.Rectangle rect;

			public Rectangle(int x, int y, int width, int height) {
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				// The System.Drawing copy is what contains and the unkeyed drawImage use.
				rect = new System.Drawing.Rectangle(x, y, width, height);
			}
			public Rectangle(int x0, int y0, int x1, int y1, object toBeNull) : this(x0, y0, x1 - x0, y1 - y0) {
			}
			
			public override bool contains(int pX, int pY) {
				// System.Drawing's Contains excludes the right and bottom edges.
				return rect.Contains(pX, pY);
			}
		}

		public class Color:Display.Color {
			public System.Drawing.Color color;
			
			public Color(byte red, byte green, byte blue) {
				// FromArgb with three values gives a fully opaque colour.
				color = System.Drawing.Color.FromArgb(red, green, blue);
			}
		}

		public class Point : Display.Point {
			private int x;
			private int y;

			public Point(int X, int Y) {
				x = X;
				y = Y;
			}

			override public int X { get { return x; } set { x = value; } }
			override public int Y { get { return y; } set { y = value; } }
		}

	}
}
