/*
 * Works as a pen for a Window: it keeps the current position and two counters, and each Draw hands
 * the window a Line from the old position to the new one before moving there. Show starts the
 * WinForms message loop on that window, and Reset zeroes the counters and resets the window for a
 * new figure.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VstupniTest
{
    public class Control
    {
        private Control() { }

        public Control(int x, int y)

        {
            // These calls must come before the first form is created, which is why they run ahead
            // of new Window.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            window = new Window(this);
            position = new Point(x, y);
            drawCount = 0;
            moveCount = 0;
        }

        public int Move(int x, int y)
        {
            // The y value is negated because form coordinates grow downward, so (0, 200) becomes
            // (0, -200) and appears above the start.
            position = new Point(x, -y);
            // The counter is bumped before being passed on, so the first Move returns 1.
            window.SetMoveCount(moveCount = moveCount + 1);
            return moveCount;
        }

        public int Draw(int x, int y, int width = 1, Color? color = null)
        {
            window.AddLine(new Line(position, new Point(x, -y), width, color));

            position = new Point(x, -y);
            window.SetDrawCount(drawCount = drawCount + 1);
            return drawCount;
        }

        public void Next()
        {
            Program.Next();   
        }

        public void Show()
        {
            Application.Run(window);
        }

        public void Refresh()
        {
            window.Refresh();
        }

        public void Reset(int x, int y) {
            position = new Point(x, y);
            drawCount = 0;
            moveCount = 0;
            window.SetDrawCount(0);
            window.SetMoveCount(0);

            window.Reset();
        }

        private Window window;
        private Point position;
        private int drawCount;
        private int moveCount;

        public int DrawCount
        {
            get
            {
                return this.drawCount;
            }
        }

        public int MoveCount
        {
            get
            {
                return this.moveCount;
            }
        }
    }
}
