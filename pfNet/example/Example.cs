/*
 * Opens a borderless 240x320 window at the screen's top left, creates a pfNet Display on it and
 * draws in order: clear, primitives, three blits of one sprite, then a white bar that is both
 * clipped and half blended. The clip and shader are put back after the bar so later drawing is
 * neither cut nor blended. After Update the back buffer is saved and some pixels read back, and
 * the closing loop keeps the window up for about two seconds.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using pfNet;

// pfNet example: draws on a 240x320 window through pfNet, shows it, saves the back buffer and
// prints a few pixels read back. Usage: pfNetExample [image to blit] [output file, default example.png]
static class Example
{
    static void Main(string[] args)
    {
        var form = new Form { Text = "pfNet example", ClientSize = new System.Drawing.Size(240, 320),
            FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0) };
        form.Show();
        // Pending messages are pumped so the shown window is up before Display.Create works on it.
        Application.DoEvents();
        Display display = Display.Create(form, new DisplayParameters(pfNet.Orientation.ORIENTATION_NORMAL, SwapEffect.SWAP_DISCARD));
        // Display.Create gives null on failure instead of throwing, so this is the only guard
        // before drawing.
        if (display == null) { Console.WriteLine("Display.Create failed"); return; }

        ushort white = PFUtility.color(255, 255, 255), red = PFUtility.color(255, 0, 0), green = PFUtility.color(0, 255, 0);
        ushort blue = PFUtility.color(0, 0, 255), yellow = PFUtility.color(255, 255, 0), magenta = PFUtility.color(255, 0, 255);
        display.Clear(PFUtility.color(0, 0, 64));
        display.DrawLine(0, 0, 239, 319, green);
        display.FillRect(new Rect(20, 40, 120, 100), red);
        display.DrawRect(new Rect(18, 38, 122, 102), white);
        display.DrawCircle(120, 170, 50, yellow);
        display.SetPixel(10, 10, white);

        // The sprite stays null both with no argument and when the file cannot be loaded; either
        // way a 40x40 surface is built instead.
        Surface sprite = args.Length > 0 ? pfNet.Image.LoadImageFromFile(args[0]) : null;
        if (sprite == null)
        {
            if (args.Length > 0) Console.WriteLine("cannot load " + args[0] + ", blitting a made surface");
            sprite = new Surface(40, 40);
            var painter = new Rasterizer(sprite);
            painter.Clear(magenta);                         // magenta is the colour key, left out by blits
            painter.FillRect(new Rect(10, 10, 30, 30), blue);
            // From here blits skip every magenta pixel, so only the blue square, pixels 10 to 29,
            // shows.
            sprite.SetColorMask(magenta);
        }
        display.Blit(150, 40, sprite, sprite.rect);
        display.BlitStretch(new Rect(10, 120, 90, 160), sprite, sprite.rect);
        display.BlitRotated(190, 180, (float)(Math.PI / 4), sprite);

        display.SetClipping(new Rect(0, 250, 240, 300));   // the half-transparent bar shows in rows 250-299 only
        display.SetBlending(128);
        // The fill asks for rows 230 to 319, but the clip keeps rows 250 to 299 only, so probe
        // 5,240 stays untouched and 5,260 shows the blend.
        display.FillRect(0, 230, 240, 320, white);
        display.SetDefaultShader();
        display.SetClipping(new Rect(0, 0, 240, 320));

        display.Update();
        string path = args.Length > 1 ? args[1] : "example.png";
        Console.WriteLine("saved {0}: {1}", path, pfNet.Image.SaveImage(display.GetBackBuffer(), path));
        // With the built sprite blitted at 150,40, probe 155,45 falls on a keyed pixel and 165,55
        // on the blue square; 50,50 lies inside the red rectangle.
        int[,] probes = { { 10, 10 }, { 50, 50 }, { 155, 45 }, { 165, 55 }, { 5, 240 }, { 5, 260 } };
        for (int i = 0; i < probes.GetLength(0); i++)
            Console.WriteLine("pixel {0},{1} = 0x{2:X4}", probes[i, 0], probes[i, 1], display.GetPixel(probes[i, 0], probes[i, 1]));

        for (int i = 0; i < 20; i++) { Application.DoEvents(); display.Update(); Thread.Sleep(100); } // let the window be seen
        display.Dispose();
        form.Close();
    }
}
