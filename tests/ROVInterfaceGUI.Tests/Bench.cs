using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ROVInterfaceGUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A working directory of its own, as the program's: COM1, JOYSTICK and the snapshots live there.
/// </summary>
public class Workspace : IDisposable
{
    public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rov-" + Guid.NewGuid().ToString("N"));

    public Workspace()
    {
        Directory.CreateDirectory(Path);
        Enter();
    }

    public void Enter()
    {
        Directory.SetCurrentDirectory(Path);
    }

    public virtual void Dispose()
    {
        Directory.SetCurrentDirectory(System.IO.Path.GetTempPath());
        Directory.Delete(Path, true);
    }

    /// <summary>
    /// Runs the program's message loop until the condition holds or the time is up.
    /// </summary>
    public static bool Until(Func<bool> condition, int milliseconds = 5000)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.ElapsedMilliseconds > milliseconds)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }
}

/// <summary>
/// The vehicle stand-in on COM1 of a workspace, with the lines it prints.
/// </summary>
public class Bench : Workspace
{
    private readonly Process m_vehicle;
    private readonly List<string> m_lines = new List<string>();

    public Bench()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(System.IO.Path.Combine(root, "stubs", "vehicle.py")))
        {
            root = System.IO.Path.GetDirectoryName(root.TrimEnd('/'));
        }
        m_vehicle = Process.Start(new ProcessStartInfo("python3", "-u " + System.IO.Path.Combine(root, "stubs", "vehicle.py") + " COM1")
        {
            WorkingDirectory = Path,
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        m_vehicle.OutputDataReceived += (sender, e) => { lock (m_lines) { if (e.Data != null) m_lines.Add(e.Data); } };
        m_vehicle.BeginOutputReadLine();
        Assert.True(Until(() => Lines(0).Contains("vehicle on COM1")));
    }

    public int Mark()
    {
        lock (m_lines) return m_lines.Count;
    }

    /// <summary>
    /// What the vehicle has printed since the mark.
    /// </summary>
    public List<string> Lines(int mark)
    {
        lock (m_lines) return m_lines.Skip(mark).ToList();
    }

    /// <summary>
    /// Waits, with the program running, for the vehicle to print each line since the mark, in
    /// that order.
    /// </summary>
    public void Expect(int mark, params string[] lines)
    {
        Func<IEnumerable<string>> seen = () => Lines(mark).Where(lines.Contains).Take(lines.Length);
        Until(() => seen().SequenceEqual(lines));
        Assert.Equal(lines, seen());
    }

    /// <summary>
    /// Starts the program as Module1.Main does, and waits until the vehicle's devices are listed.
    /// </summary>
    public Form1 Start()
    {
        Enter();
        Form1 form = new Form1();
        form.Show();
        Assert.True(Until(() => Form1.rov != null && Form1.rov.GetNumLights() == 2));
        return form;
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static ToolStripMenuItem Menu(Form form, string text)
    {
        return form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>())
            .Single(item => item.Text == text);
    }

    public override void Dispose()
    {
        m_vehicle.Kill();
        m_vehicle.WaitForExit();
        base.Dispose();
    }
}

/// <summary>
/// A raw pseudo-terminal linked as COM1, whose other end the test reads and writes byte by byte.
/// </summary>
public class Line : Workspace
{
    [DllImport("libc")] private static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, IntPtr size);
    [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
    [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);
    [DllImport("libc")] private static extern IntPtr ttyname(int fd);
    [DllImport("libc")] private static extern int symlink(string target, string link);
    [DllImport("libc")] private static extern int fcntl(int fd, int command, int value);
    [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
    [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
    [DllImport("libc")] private static extern int close(int fd);

    private readonly int m_master;
    private readonly int m_slave;

    public Line()
    {
        Assert.Equal(0, openpty(out m_master, out m_slave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
        byte[] termios = new byte[256];
        tcgetattr(m_slave, termios);
        cfmakeraw(termios);
        tcsetattr(m_slave, 0, termios);
        fcntl(m_master, 4 /* F_SETFL */, 0x800 /* O_NONBLOCK */);
        Assert.Equal(0, symlink(Marshal.PtrToStringAnsi(ttyname(m_slave)), "COM1"));
    }

    /// <summary>
    /// What the program has sent since the last call, once the line has been quiet a while.
    /// </summary>
    public byte[] Sent()
    {
        List<byte> sent = new List<byte>();
        byte[] buffer = new byte[4096];
        for (int quiet = 0; quiet < 10; quiet++)
        {
            long count;
            while ((count = read(m_master, buffer, (IntPtr)buffer.Length).ToInt64()) > 0)
            {
                sent.AddRange(buffer.Take((int)count));
                quiet = 0;
            }
            Thread.Sleep(10);
        }
        return sent.ToArray();
    }

    /// <summary>
    /// Sends the bytes as the vehicle, and gives them time to reach the program's end.
    /// </summary>
    public void Send(params byte[] bytes)
    {
        Assert.Equal(bytes.Length, write(m_master, bytes, (IntPtr)bytes.Length).ToInt64());
        Thread.Sleep(100);
    }

    public override void Dispose()
    {
        close(m_master);
        close(m_slave);
        base.Dispose();
    }
}

/// <summary>
/// The interface with its protected protocol calls open to a test.
/// </summary>
public class Interface : ROVInterface
{
    public void Interpret(char action, byte deviceId, sbyte offset, params byte[] data)
    {
        interpret(new BotPacket((sbyte)action, deviceId, offset, (sbyte)data.Length, data));
    }

    public Device List(byte deviceId, char type, byte inputs, byte outputs)
    {
        Device device = newDevice(this, deviceId, type, inputs, outputs);
        bind(deviceId, device);
        return device;
    }
}
