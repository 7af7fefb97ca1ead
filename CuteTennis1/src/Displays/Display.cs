/*
 * Abstract drawing back end. Game code draws only through it and builds images, rectangles,
 * colours and points with its factory methods, since each back end casts them to its own types. A
 * frame runs beginDraw, then the draw calls, then finishDraw.
 */
using System.Drawing;

namespace CuteTennis1.Displays {
	public abstract class Display {
		public abstract Image loadImage(string name, bool hidePink);
		public abstract Rectangle getRect(int x, int y, int width, int height);
		/// <summary>
		/// Takes two corners instead of a size; the extra argument only tells the overloads apart.
		/// </summary>
		public abstract Rectangle getRect(int x0, int y0, int x1, int y1, object toBeNull);
		public abstract Point getPoint(int x, int y);
		public abstract Color getColor(byte R, byte G, byte B);
		public abstract void drawImage(Image image, int dX, int dY, Rectangle src);
		public abstract void drawImage(Image image, int dX, int dY);
		public abstract void drawImageRotated(Image image, int dX, int dY, double angle);
		public abstract void drawLineH(int x, int y, int length, Color color);
		public abstract void drawPixel(int x, int y, Color color);
		public abstract void clear(Color color);
		public abstract void beginDraw();
		public abstract void finishDraw();
		public abstract void dispose();

		public abstract class Image {
			/// <summary>
			/// Set by each back end from the loaded picture.
			/// </summary>
			public int height;
			public int width;

			public abstract Rectangle fullRect { get; }
		}

		public abstract class Rectangle {
			public int x;
			public int y;
			public int height;
			public int width;

			public abstract bool contains(int pX, int pY);
		}

		public abstract class Color {
		}

		public abstract class Point {
			public abstract int X { get; set; }
			public abstract int Y { get; set; }
		}
	}
}
