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
        // Starts the program the way its user does, on a file of the given numbers, hands its
        // window to check on the window's own thread, then closes it and waits for the end.
        static void Run(int[] numbers, Action<Window> check)
        {
            string input = Path.GetTempFileName();
            File.WriteAllLines(input, numbers.Select(n => n.ToString()));
            Exception failure = null;
            Thread thread = new Thread(() => typeof(Control).Assembly.EntryPoint.Invoke(null, new object[] { new[] { input } }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Window window = null;
            for (int i = 0; i < 200 && (window == null || !window.IsHandleCreated); i++)
            {
                Thread.Sleep(50);
                window = Application.OpenForms.OfType<Window>().FirstOrDefault();
            }
            Assert.NotNull(window);
            window.Invoke(new Action(() =>
            {
                try { check(window); }
                catch (Exception e) { failure = e; }
                window.Close();
            }));
            Assert.True(thread.Join(10000), "closing the window ends the program");
            File.Delete(input);
            if (failure != null) throw failure;
        }

        [Fact]
        public void StartDrawsFirstNumberAndNextDrawsTheNext()
        {
            Run(new[] { 5, 6 }, window =>
            {
                Assert.Equal(10, window.lines.Count);
                Assert.Equal("Draw count: 10", window.drawCountLabel.Text);
                Assert.Equal("Move count: 0", window.moveCountLabel.Text);
                window.nextButton.PerformClick();
                Assert.Equal(15, window.lines.Count);
                Assert.Equal("Draw count: 15", window.drawCountLabel.Text);
            });
        }
    }
}
