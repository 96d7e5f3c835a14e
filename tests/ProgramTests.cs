/*
 * Runs the whole program on a temporary file of numbers and checks what its window and console
 * show. Run starts the entry point on its own thread, waits for the window, records the lines and
 * count labels for each number, clicking Next between numbers, and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VstupniTest
{
    // Program keeps static state, so its tests stay in this one class and never run in parallel.
    public class ProgramTests
    {
        // Starts the program the way its user does, on a file of the given numbers; takes what the
        // window holds for each number, clicking Next in between, then closes the window.
        static List<(List<Line> lines, string draws, string moves)> Run(params int[] numbers)
        {
            string input = Path.GetTempFileName();
            File.WriteAllLines(input, numbers.Select(n => n.ToString()));
            // Windows Forms needs a single-threaded apartment, and running the program off the
            // test thread leaves this thread free to wait for the window and drive it.
            Thread thread = new Thread(() => typeof(Control).Assembly.EntryPoint.Invoke(null, new object[] { new[] { input } }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Window window = null;
            // Polls up to 200 times at 50 ms, about 10 seconds, until the window exists and has a
            // handle, which Invoke needs.
            for (int i = 0; i < 200 && (window == null || !window.IsHandleCreated); i++)
            {
                Thread.Sleep(50);
                window = Application.OpenForms.OfType<Window>().FirstOrDefault();
            }
            Assert.NotNull(window);
            var drawings = new List<(List<Line> lines, string draws, string moves)>();
            // Runs on the window's own thread; each list is copied because the window's list
            // changes on the next click.
            window.Invoke(new Action(() =>
            {
                for (int i = 0; i < numbers.Length; i++)
                {
                    if (i > 0) window.nextButton.PerformClick();
                    drawings.Add((new List<Line>(window.lines), window.drawCountLabel.Text, window.moveCountLabel.Text));
                }
                window.Close();
            }));
            Assert.True(thread.Join(10000), "closing the window ends the program");
            File.Delete(input);
            return drawings;
        }

        [Fact]
        public void StartDrawsFirstNumberAndNextDrawsTheNext()
        {
            var drawings = Run(5, 6);
            // Five points give 5 × 4 / 2 = 10 lines and six give 15, and the draw count matches
            // each.
            Assert.Equal(10, drawings[0].lines.Count);
            Assert.Equal("Draw count: 10", drawings[0].draws);
            Assert.Equal("Move count: 0", drawings[0].moves);
            Assert.Equal(15, drawings[1].lines.Count);
            Assert.Equal("Draw count: 15", drawings[1].draws);
        }

        [Fact]
        public void StartWritesThePointListOut()
        {
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // The finally block restores the console even if Run fails.
            try { Run(4); }
            finally { Console.SetOut(stdout); }
            Assert.Equal("1[200,0]\n2[0,200]\n3[-200,0]\n4[0,-200]\n", output.ToString());
        }

        // Each pair of the N points, as the window holds them (y negated), is joined exactly once.
        static void AssertEveryPairJoinedOnce(List<Line> lines, int N)
        {
            var points = Enumerable.Range(0, N).Select(i => new System.Drawing.Point(
                (int)(200 * Math.Cos(i * (2 * Math.PI / N))), -(int)(200 * Math.Sin(i * (2 * Math.PI / N))))).ToList();
            // IndexOf returns -1 for an end that is not one of the points, so an Item1 below 0
            // flags a stray line, and equal ends flag a line from a point to itself.
            var pairs = lines.Select(line => Tuple.Create(
                Math.Min(points.IndexOf(line.a), points.IndexOf(line.b)),
                Math.Max(points.IndexOf(line.a), points.IndexOf(line.b)))).ToList();
            Assert.DoesNotContain(pairs, pair => pair.Item1 < 0 || pair.Item1 == pair.Item2);
            // For N = 7 there must be 21 distinct pairs, and the plain count also being 21 rules
            // out any pair drawn twice.
            Assert.Equal(N * (N - 1) / 2, pairs.Distinct().Count());
            Assert.Equal(N * (N - 1) / 2, pairs.Count);
        }

        [Fact]
        public void EveryPairIsJoinedOnceOddInOneStrokeEvenWithHalfLessOneMoves()
        {
            var drawings = Run(7, 8);
            AssertEveryPairJoinedOnce(drawings[0].lines, 7);
            Assert.Equal("Move count: 0", drawings[0].moves);
            AssertEveryPairJoinedOnce(drawings[1].lines, 8);
            // With 8 points each point has 7 lines, an odd number, so the drawing needs 4 strokes
            // and 3 moves between them; with 7 points each has 6 lines, so one stroke covers them
            // all.
            Assert.Equal("Move count: 3", drawings[1].moves);
        }
    }
}
