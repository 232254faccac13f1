// Stand-in for the Small Basic runtime library (Microsoft.SmallBasic.Library), which no package
// registry serves. It holds only the members that src/_SmallBasicProgram.cs calls, written from
// those callers, and draws for real with Windows Forms and System.Drawing.
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library {
    // A value of the program: a number, or a text such as a colour, a shape's name or a truth value.
    public struct Primitive {
        private readonly double number;
        private readonly string text;

        private Primitive(double number, string text) {
            this.number = number;
            this.text = text;
        }

        public static implicit operator Primitive(double number) {
            return new Primitive(number, null);
        }

        public static implicit operator Primitive(string text) {
            return new Primitive(0d, text);
        }

        private static Primitive Truth(bool value) {
            return value ? "True" : "False";
        }

        public static Primitive operator +(Primitive a, Primitive b) { return a.number + b.number; }
        public static Primitive operator -(Primitive a, Primitive b) { return a.number - b.number; }
        public static Primitive operator *(Primitive a, Primitive b) { return a.number * b.number; }
        public static Primitive operator /(Primitive a, Primitive b) { return a.number / b.number; }
        public static Primitive operator <(Primitive a, Primitive b) { return Truth(a.number < b.number); }
        public static Primitive operator >(Primitive a, Primitive b) { return Truth(a.number > b.number); }
        public static Primitive operator <=(Primitive a, Primitive b) { return Truth(a.number <= b.number); }
        public static Primitive operator >=(Primitive a, Primitive b) { return Truth(a.number >= b.number); }

        public static bool ConvertToBoolean(Primitive value) {
            return value.text == "True";
        }

        internal double Number {
            get { return number; }
        }

        internal int Rounded {
            get { return (int)System.Math.Round(number); }
        }

        public override string ToString() {
            return text ?? number.ToString();
        }
    }

    public static class Math {
        public static Primitive Pi {
            get { return System.Math.PI; }
        }

        public static Primitive Cos(Primitive angle) {
            return System.Math.Cos(angle.Number);
        }

        public static Primitive Sin(Primitive angle) {
            return System.Math.Sin(angle.Number);
        }
    }

    public static class GraphicsWindow {
        internal static Window window;

        public static Primitive Width {
            set { window.Run(() => window.ClientSize = new Size(value.Rounded, window.ClientSize.Height)); }
        }

        public static Primitive Height {
            set { window.Run(() => window.ClientSize = new Size(window.ClientSize.Width, value.Rounded)); }
        }

        // The fill of the shapes that are added after it is set.
        public static Primitive BrushColor { get; set; }

        public static void DrawEllipse(Primitive x, Primitive y, Primitive width, Primitive height) {
            window.Run(() => {
                using (Graphics g = Graphics.FromImage(window.Canvas)) {
                    g.DrawEllipse(Pens.Black, x.Rounded, y.Rounded, width.Rounded, height.Rounded);
                }
            });
        }

        public static void SetPixel(Primitive x, Primitive y, Primitive color) {
            window.Run(() => window.Canvas.SetPixel(x.Rounded, y.Rounded, Color.FromName(color.ToString())));
        }
    }

    public static class Shapes {
        public static Primitive AddEllipse(Primitive width, Primitive height) {
            Shape shape = new Shape();
            shape.Name = "Ellipse" + (GraphicsWindow.window.Shapes.Count + 1);
            shape.Color = Color.FromName(GraphicsWindow.BrushColor.ToString());
            shape.Bounds = new Rectangle(0, 0, width.Rounded, height.Rounded);
            GraphicsWindow.window.Run(() => GraphicsWindow.window.Shapes.Add(shape));
            return shape.Name;
        }

        public static void SetOpacity(Primitive name, Primitive level) {
            GraphicsWindow.window.Run(() => Find(name).Opacity = level.Rounded);
        }

        public static void Move(Primitive name, Primitive x, Primitive y) {
            GraphicsWindow.window.Run(() => Find(name).Bounds.Location = new Point(x.Rounded, y.Rounded));
        }

        private static Shape Find(Primitive name) {
            return GraphicsWindow.window.Shapes.Find(shape => shape.Name == name.ToString());
        }
    }

    public static class Program {
        public static void Delay(Primitive milliseconds) {
            Thread.Sleep(milliseconds.Rounded);
        }
    }

    public static class TextWindow {
        // Waits only while a text window is shown, and nothing here shows one.
        public static void PauseIfVisible() {
        }
    }

    // An ellipse that lies over the window's drawing, filled with the brush colour of its time.
    internal class Shape {
        public string Name;
        public Color Color;
        public Rectangle Bounds;
        public int Opacity = 100;
    }

    // The graphics window: what is drawn into it stays on its canvas, and the shapes lie over that.
    internal class Window : Form {
        public readonly Bitmap Canvas = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        public readonly List<Shape> Shapes = new List<Shape>();

        public Window() {
            DoubleBuffered = true;
            using (Graphics g = Graphics.FromImage(Canvas)) {
                g.Clear(Color.White);
            }
        }

        // Runs a change on the window's own thread, then has the window painted again.
        public void Run(MethodInvoker change) {
            Invoke((MethodInvoker)delegate {
                change();
                Invalidate();
            });
        }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.DrawImage(Canvas, 0, 0);
            foreach (Shape shape in Shapes) {
                int alpha = shape.Opacity * 255 / 100;
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, shape.Color)))
                using (Pen pen = new Pen(Color.FromArgb(alpha, Color.Black))) {
                    e.Graphics.FillEllipse(brush, shape.Bounds);
                    e.Graphics.DrawEllipse(pen, shape.Bounds);
                }
            }
        }
    }

    namespace Internal {
        public static class SmallBasicApplication {
            private static Thread windowThread;

            // Opens the graphics window on a thread of its own; closing it ends the program.
            public static void BeginProgram() {
                ManualResetEvent opened = new ManualResetEvent(false);
                windowThread = new Thread(() => {
                    GraphicsWindow.window = new Window();
                    GraphicsWindow.window.Shown += delegate { opened.Set(); };
                    Application.Run(GraphicsWindow.window);
                    System.Environment.Exit(0);
                });
                windowThread.Start();
                opened.WaitOne();
            }

            // The window stays until it is closed.
            public static void EndProgram() {
                windowThread.Join();
            }
        }
    }
}
