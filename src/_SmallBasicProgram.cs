/// <summary>
/// Animates two circles of radius 40 travelling around a fixed circle of radius 80. One is centred
/// 120 from the middle, so it rides outside the fixed circle, and the other is centred 40 away, so
/// it rides inside. Each moving circle carries a dot that spins ten times faster than the orbit.
/// _Main sets up the window, the shapes and the outline once, then steps the angle u through a loop
/// that works out every centre and dot position from u alone, moves the shapes and leaves a red
/// pixel under each dot, so the traced curves build up on screen. All state sits in static fields
/// that only _Main writes.
/// </summary>
internal sealed class _SmallBasicProgram {
    private static Microsoft.SmallBasic.Library.Primitive pi;
    /// <summary>
    /// Centre of the fixed circle in window pixels; every other position is measured from here.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive xo;
    private static Microsoft.SmallBasic.Library.Primitive yo;
    /// <summary>
    /// r1 is the fixed circle's radius and r2 the radius of both moving circles; r1 + r2 and r1 -
    /// r2 set how far each moving centre sits from the middle.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive r1;
    private static Microsoft.SmallBasic.Library.Primitive r2;
    private static Microsoft.SmallBasic.Library.Primitive point;
    private static Microsoft.SmallBasic.Library.Primitive point1;
    private static Microsoft.SmallBasic.Library.Primitive circle;
    private static Microsoft.SmallBasic.Library.Primitive circle1;
    /// <summary>
    /// Orbit angle in radians, advanced by pi/2000 on each pass.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive u;
    private static Microsoft.SmallBasic.Library.Primitive xc;
    private static Microsoft.SmallBasic.Library.Primitive yc;
    private static Microsoft.SmallBasic.Library.Primitive xc1;
    private static Microsoft.SmallBasic.Library.Primitive yc1;
    private static Microsoft.SmallBasic.Library.Primitive xt;
    private static Microsoft.SmallBasic.Library.Primitive yt;
    private static Microsoft.SmallBasic.Library.Primitive xt1;
    private static Microsoft.SmallBasic.Library.Primitive yt1;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = (Microsoft.SmallBasic.Library.Primitive)500d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = (Microsoft.SmallBasic.Library.Primitive)600d;
        pi = Microsoft.SmallBasic.Library.Math.Pi;
        xo = (Microsoft.SmallBasic.Library.Primitive)350d;
        yo = (Microsoft.SmallBasic.Library.Primitive)250d;
        r1 = (Microsoft.SmallBasic.Library.Primitive)80d;
        r2 = (Microsoft.SmallBasic.Library.Primitive)40d;
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
        // The brush colour is set before each group of AddEllipse calls, so the dots come out
        // black and the moving circles white.
        point = Microsoft.SmallBasic.Library.Shapes.AddEllipse((Microsoft.SmallBasic.Library.Primitive)10d, (Microsoft.SmallBasic.Library.Primitive)10d);
        point1 = Microsoft.SmallBasic.Library.Shapes.AddEllipse((Microsoft.SmallBasic.Library.Primitive)10d, (Microsoft.SmallBasic.Library.Primitive)10d);
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"White";
        // A size of 2*r2 = 80 matches the r2 offset used when these circles are moved.
        circle = Microsoft.SmallBasic.Library.Shapes.AddEllipse((Microsoft.SmallBasic.Library.Primitive)2d * r2, (Microsoft.SmallBasic.Library.Primitive)2d * r2);
        circle1 = Microsoft.SmallBasic.Library.Shapes.AddEllipse((Microsoft.SmallBasic.Library.Primitive)2d * r2, (Microsoft.SmallBasic.Library.Primitive)2d * r2);
        // Opacity is on Small Basic's 0 to 100 scale, so the circles stay partly see-through.
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(circle, (Microsoft.SmallBasic.Library.Primitive)60d);
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(circle1, (Microsoft.SmallBasic.Library.Primitive)60d);
        // Outline of the fixed circle, drawn once; its box starts at centre minus radius, 270,170,
        // and spans 160.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawEllipse(xo - r1, yo - r1, (Microsoft.SmallBasic.Library.Primitive)2d * r1, (Microsoft.SmallBasic.Library.Primitive)2d * r1);
        u = (Microsoft.SmallBasic.Library.Primitive)0d;
        while (true) {
            Microsoft.SmallBasic.Library.Primitive loopEnd = (Microsoft.SmallBasic.Library.Primitive)50d * pi;
            // The step pi/2000 is positive, so the loop runs while u <= 50*pi, about 100,000
            // passes or 25 orbits, each followed by a 1 ms delay.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pi / (Microsoft.SmallBasic.Library.Primitive)2000d < (Microsoft.SmallBasic.Library.Primitive)0d)) {
                if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(u >= loopEnd)) {
                    break;
                }
            } else if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(u <= loopEnd)) {
                break;
            }
            // At u = 0 the outer centre is 470,250 and the inner one 390,250.
            xc = xo + Microsoft.SmallBasic.Library.Math.Cos(u) * (r1 + r2);
            yc = yo + Microsoft.SmallBasic.Library.Math.Sin(u) * (r1 + r2);
            xc1 = xo + Microsoft.SmallBasic.Library.Math.Cos(u) * (r1 - r2);
            yc1 = yo + Microsoft.SmallBasic.Library.Math.Sin(u) * (r1 - r2);
            // Each dot circles its own centre at radius r2 at ten times the orbit angle; at u = 0,
            // xt = 510 and xt1 = 430.
            xt = xc + r2 * Microsoft.SmallBasic.Library.Math.Cos(u * (Microsoft.SmallBasic.Library.Primitive)10d);
            yt = yc + r2 * Microsoft.SmallBasic.Library.Math.Sin(u * (Microsoft.SmallBasic.Library.Primitive)10d);
            xt1 = xc1 + r2 * Microsoft.SmallBasic.Library.Math.Cos(u * (Microsoft.SmallBasic.Library.Primitive)10d);
            yt1 = yc1 + r2 * Microsoft.SmallBasic.Library.Math.Sin(u * (Microsoft.SmallBasic.Library.Primitive)10d);
            // Move takes the top-left corner, so half the shape size is subtracted: 5 for the
            // 10-pixel dots and r2 for the circles.
            Microsoft.SmallBasic.Library.Shapes.Move(point, xt - (Microsoft.SmallBasic.Library.Primitive)5d, yt - (Microsoft.SmallBasic.Library.Primitive)5d);
            Microsoft.SmallBasic.Library.Shapes.Move(point1, xt1 - (Microsoft.SmallBasic.Library.Primitive)5d, yt1 - (Microsoft.SmallBasic.Library.Primitive)5d);
            Microsoft.SmallBasic.Library.Shapes.Move(circle, xc - r2, yc - r2);
            Microsoft.SmallBasic.Library.Shapes.Move(circle1, xc1 - r2, yc1 - r2);
            // The pixels stay behind after the shapes move on, which draws the trail.
            Microsoft.SmallBasic.Library.GraphicsWindow.SetPixel(xt, yt, (Microsoft.SmallBasic.Library.Primitive)"Red");
            Microsoft.SmallBasic.Library.GraphicsWindow.SetPixel(xt1, yt1, (Microsoft.SmallBasic.Library.Primitive)"Red");
            Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)1d);
            u += pi / (Microsoft.SmallBasic.Library.Primitive)2000d;
        }
        // Pauses only if a text window is showing, then ends the program.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
