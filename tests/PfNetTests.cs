/*
 * Checks pfNet drawing, a save and load round trip, null results from failed creates and loads,
 * handle reuse on dispose, and Rect edges. Rectangles are left, top, right, bottom with right and
 * bottom exclusive, so Rect(10, 10, 20, 20) covers pixels 10 to 19 on each axis. Colours are
 * 16-bit values from PFUtility.color, with 0 black and 0xFFFF white.
 */
using System;
using System.IO;
using System.Windows.Forms;
using pfNet;
using Xunit;

namespace Tests
{
    // pfNet through its native stand-in (bin/libPocketFrogCWrapper.so); needs an X display.
    public class PfNetTests
    {
        const ushort Black = 0, White = 0xFFFF;
        static readonly ushort Red = PFUtility.color(255, 0, 0), Blue = PFUtility.color(0, 0, 255), Key = PFUtility.color(255, 0, 255);

        [Fact]
        public void DisplayOnAShownFormDrawsBlitsWithColourKeyClipsAndSaves()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(240, 320) })
            {
                form.Show();
                Application.DoEvents();
                // The form is shown and its messages pumped before Display.Create, which works on
                // a shown window.
                Display display = Display.Create(form, new DisplayParameters(pfNet.Orientation.ORIENTATION_NORMAL, SwapEffect.SWAP_DISCARD));
                Assert.NotNull(display);
                try
                {
                    display.Clear(Black);
                    display.FillRect(new Rect(10, 10, 20, 20), Red);
                    display.SetPixel(5, 5, White);

                    var sprite = new Surface(4, 4);       // all key but one blue pixel at 1,1
                    var painter = new Rasterizer(sprite);
                    painter.Clear(Key);
                    painter.SetPixel(1, 1, Blue);
                    sprite.SetColorMask(Key);
                    // Blitted at 12,12, only the blue pixel 1,1 lands, at 13,13; the other fifteen
                    // sprite pixels leave the red beneath, 12,12 and 15,15 among them.
                    display.Blit(12, 12, sprite, sprite.rect);

                    display.SetClipping(new Rect(100, 100, 110, 110));
                    // The fill asks for 90 to 119, the clip allows 100 to 109, so only that square
                    // turns white.
                    display.FillRect(90, 90, 120, 120, White);
                    // The clip is widened back to the whole screen so later drawing is not cut.
                    display.SetClipping(new Rect(0, 0, 240, 320));
                    display.Update();

                    Assert.Equal(White, display.GetPixel(5, 5));
                    Assert.Equal(Red, display.GetPixel(10, 10));
                    Assert.Equal(Red, display.GetPixel(19, 19));
                    Assert.Equal(Black, display.GetPixel(20, 20));   // right and bottom are exclusive
                    Assert.Equal(Blue, display.GetPixel(13, 13));
                    Assert.Equal(Red, display.GetPixel(12, 12));     // key pixels of the sprite are skipped
                    Assert.Equal(Red, display.GetPixel(15, 15));
                    Assert.Equal(White, display.GetPixel(100, 100));
                    Assert.Equal(White, display.GetPixel(109, 109));
                    Assert.Equal(Black, display.GetPixel(99, 105));  // outside the clip: untouched
                    Assert.Equal(Black, display.GetPixel(110, 105));
                    Assert.Equal(Black, display.GetPixel(105, 110));

                    // Saved and loaded back, with the game's backslashes in the path.
                    string path = Path.Combine(Path.GetTempPath(), "pfNetTest.png").Replace('/', '\\');
                    // SaveImage gives true on success; the loaded surface is read through a
                    // Rasterizer, as the sprite was painted through one.
                    Assert.True(pfNet.Image.SaveImage(display.GetBackBuffer(), path));
                    Surface loaded = pfNet.Image.LoadImageFromFile(path);
                    Assert.NotNull(loaded);
                    var reader = new Rasterizer(loaded);
                    Assert.Equal(Red, reader.GetPixel(10, 10));
                    Assert.Equal(Blue, reader.GetPixel(13, 13));
                    // The file is deleted under the path with its slashes turned back.
                    File.Delete(path.Replace('\\', '/'));
                }
                finally
                {
                    display.Dispose();
                }
            }
        }

        [Fact]
        public void FailedCreatesGiveNull()
        {
            // Each create on a zero window handle and each load from a missing file or resource
            // must give null, with no exception.
            Assert.Null(Display.Create(IntPtr.Zero));
            Assert.Null(Display.Create(IntPtr.Zero, 240, 320));
            Assert.Null(Display.Create(IntPtr.Zero, new DisplayParameters(pfNet.Orientation.ORIENTATION_NORMAL, SwapEffect.SWAP_DISCARD)));
            Assert.Null(pfNet.Image.LoadImageFromFile("no\\such\\image.gif"));
            Assert.Null(pfNet.Image.LoadImageFromResource(1, "GIF", IntPtr.Zero));
        }

        [Fact]
        public void SecondDisposeLeavesANewSurfaceAlone()
        {
            var old = new Surface(4, 4);
            old.Dispose();
            var surface = new Surface(8, 8);   // the stand-in hands out the freed handle again
            // The second Dispose of old must not free the handle surface now holds; a width still
            // of 8 shows surface intact.
            old.Dispose();
            Assert.Equal(8, surface.Width);
        }

        [Fact]
        public void RectContainsAndIntersectOnEdges()
        {
            // Rect(10, 20, 30, 40) holds x 10 to 29 and y 20 to 39, so 30,39 and 29,40 lie
            // outside.
            var r = new Rect(10, 20, 30, 40);
            Assert.True(r.Contains(new Point(10, 20)));
            Assert.True(r.Contains(new Point(29, 39)));
            Assert.False(r.Contains(new Point(30, 39)));
            Assert.False(r.Contains(new Point(29, 40)));
            Assert.False(r.Contains(new Point(9, 20)));

            var overlap = new Rect(10, 20, 30, 40);
            // The overlap is 25 to 30 by 35 to 40, width 5, holding 25,35 but not its exclusive
            // corner 30,40.
            overlap.Intersect(new Rect(25, 35, 50, 60));
            Assert.False(overlap.IsEmpty());
            Assert.Equal(5, overlap.GetWidth());
            Assert.True(overlap.Contains(new Point(25, 35)));
            Assert.False(overlap.Contains(new Point(30, 40)));

            r.Intersect(new Rect(30, 20, 50, 40));   // only the edge x = 30 is shared
            Assert.True(r.IsEmpty());
            // A right equal to its left gives zero width, which is empty whatever the height.
            Assert.True(new Rect(5, 5, 5, 9).IsEmpty());
        }
    }
}
