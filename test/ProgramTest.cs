// Starts the program through its own code, as Main does, and reads what its window shows.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal static class ProgramTest {
    private static int passed;
    private static int failed;

    private static void Main() {
        new Thread(_SmallBasicProgram._Main).Start();
        Expect("the drawing area is 600 by 500", shown => shown.Size == new Size(600, 500));
        // Read early: the inner curve passes over this point three quarters into the first turn.
        Expect("the fixed circle's outline is drawn at its top, (350, 170)", shown => shown.GetPixel(350, 170).R < 100);
        Expect("the outer curve starts at (510, 250)", shown => IsRed(shown.GetPixel(510, 250)));
        Expect("the outer curve passes (310, 370) a quarter turn on", shown => IsRed(shown.GetPixel(310, 370)));
        Console.WriteLine("{0} passed, {1} failed", passed, failed);
        Environment.Exit(failed == 0 ? 0 : 1);
    }

    private static bool IsRed(Color color) {
        return color.R > 200 && color.G < 60 && color.B < 60;
    }

    // Polls what the window shows until it is as expected, or a minute has gone by.
    private static void Expect(string what, Func<Bitmap, bool> seen) {
        DateTime end = DateTime.Now.AddMinutes(1);
        bool ok = false;
        while (!ok && DateTime.Now < end) {
            Thread.Sleep(20);
            using (Bitmap shown = Shown()) {
                ok = shown != null && seen(shown);
            }
        }
        if (ok) {
            passed++;
        } else {
            failed++;
        }
        Console.WriteLine("{0}: {1}", ok ? "ok" : "FAILED", what);
    }

    private static Bitmap Shown() {
        Form window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
        if (window == null || !window.IsHandleCreated) {
            return null;
        }
        Bitmap shown = null;
        window.Invoke((MethodInvoker)delegate {
            shown = new Bitmap(window.ClientSize.Width, window.ClientSize.Height);
            window.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
        });
        return shown;
    }
}
