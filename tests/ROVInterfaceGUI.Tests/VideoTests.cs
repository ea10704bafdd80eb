/*
 * Checks that the snapshot button writes a new SnapshotN.bmp file on each click, and that the
 * capture driver chosen under Open > Options decides whether a snapshot is written and is saved on
 * disconnect and on close.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ROVInterfaceGUI;
using Xunit;

public class VideoTests : IClassFixture<Bench>
{
    private readonly Bench m_bench;

    public VideoTests(Bench bench)
    {
        m_bench = bench;
    }

    [Fact]
    public void TakeSnapshotWritesANewBitmapEachClick()
    {
        using (Form1 form = m_bench.Start())
        {
            // The counter is static, so it is reset here to make the file names start at Snapshot0
            // whatever ran before.
            Module1.SnapshotNumber = 0;
            Button snapshot = Bench.Find<Button>(form, "BTN_TakeSnap");
            snapshot.PerformClick();
            snapshot.PerformClick();
            using (Bitmap first = new Bitmap("Snapshot0.bmp"))
            using (Bitmap second = new Bitmap("Snapshot1.bmp"))
            {
                Assert.True(first.Width > 0 && first.Height > 0);
                Assert.Equal(first.Size, second.Size);
            }
            // Equal sizes but different bytes show that each click made a new capture rather than
            // writing the same image again.
            Assert.NotEqual(File.ReadAllBytes("Snapshot0.bmp"), File.ReadAllBytes("Snapshot1.bmp"));
            form.Close();
        }
    }

    [Fact]
    public void OptionsKeepTheChosenDriverAndConnectTheCaptureWindowToIt()
    {
        using (Form1 form = m_bench.Start())
        {
            Module1.SnapshotNumber = 0;
            Button snapshot = Bench.Find<Button>(form, "BTN_TakeSnap");
            // With driver 3 chosen, the click writes no file.
            Choose(form, 3);
            snapshot.PerformClick();
            Assert.False(File.Exists("Snapshot0.bmp"));

            // Disconnecting saves the settings; a new dialog reads them as the next start does.
            Bench.Menu(form, "Reconnect").PerformClick();
            Assert.Equal(3, new Settings().GetCaptureDriverIndex());

            Choose(form, 0);
            snapshot.PerformClick();
            // Back on driver 0, the counter has moved on, so the file is Snapshot1.bmp.
            Assert.True(File.Exists("Snapshot1.bmp"));
            Bench.Menu(form, "Connect").PerformClick();
            form.Close();
            // Closing the form saves the settings as well, so a new dialog reads 0.
            Assert.Equal(0, new Settings().GetCaptureDriverIndex());
        }
    }

    /* Open > Options, answered with driver once the dialog shows */
    private static void Choose(Form1 form, int driver)
    {
        // A WinForms timer ticks on the UI thread, so it can fill in and confirm the dialog while
        // the Options click is still being handled.
        using (Timer answer = new Timer { Interval = 50 })
        {
            answer.Tick += (sender, e) =>
            {
                if (Form1.settingsWindow.Visible)
                {
                    // Stopping before clicking OK makes the timer answer only once.
                    answer.Stop();
                    Bench.Find<NumericUpDown>(Form1.settingsWindow, "NUD_CaptureDriver").Value = driver;
                    Bench.Find<Button>(Form1.settingsWindow, "BTN_OK").PerformClick();
                }
            };
            answer.Start();
            Bench.Menu(form, "Options").PerformClick();
        }
        // The dialog keeps the chosen driver after OK.
        Assert.Equal(driver, Form1.settingsWindow.GetCaptureDriverIndex());
    }
}
