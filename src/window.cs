/*
 * Shows a form that paints every line handed to it, with a draw count, a move count and a Next
 * button that calls Next on the control it was built with. Lines collect through AddLine until
 * Reset clears them, and OnPaint draws the whole list on each repaint.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VstupniTest
{
    public class Window : Form
    {
        public Window(Control control)
        {
            this.control = control;

            Text = "VstupniTest";
            // A 400-pixel drawing square with a 20-pixel margin sits under a 40-pixel strip for
            // the counts, giving a 440 by 480 client area.
            ClientSize = new Size(2 * margin + 400, top + 2 * margin + 400);
            DoubleBuffered = true;

            drawCountLabel = new Label { Location = new Point(margin, 12), AutoSize = true };
            moveCountLabel = new Label { Location = new Point(margin + 130, 12), AutoSize = true };
            nextButton = new Button { Text = "Next", Location = new Point(ClientSize.Width - margin - 75, 7) };
            nextButton.Click += (sender, e) => this.control.Next();

            Controls.Add(drawCountLabel);
            Controls.Add(moveCountLabel);
            Controls.Add(nextButton);

            // Fills both labels at once, so they read 0 before anything is drawn.
            SetDrawCount(0);
            SetMoveCount(0);
        }

        public void AddLine(Line line)
        {
            lines.Add(line);
        }

        public void Reset()
        {
            lines.Clear();
        }

        public void SetDrawCount(int count)
        {
            drawCountLabel.Text = "Draw count: " + count;
        }

        public void SetMoveCount(int count)
        {
            moveCountLabel.Text = "Move count: " + count;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Lines come with y already negated, so only the origin moves to the centre of the
            // drawing area below the counts.
            e.Graphics.TranslateTransform(ClientSize.Width / 2, top + (ClientSize.Height - top) / 2);
            // For the 440 by 480 client area the origin lands at (220, 260), so a point 200 pixels
            // from it stays 20 pixels inside each edge.
            foreach (Line line in lines)
            {
                // Each line gets its own pen in its own colour and width, disposed once that line
                // is drawn.
                using (Pen pen = new Pen(line.color, line.width))
                {
                    e.Graphics.DrawLine(pen, line.a, line.b);
                }
            }
        }

        private const int margin = 20;
        private const int top = 40;

        private Control control;
        internal List<Line> lines = new List<Line>();
        internal Label drawCountLabel;
        internal Label moveCountLabel;
        internal Button nextButton;
    }
}
