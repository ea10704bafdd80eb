/*
 * Drives the command console of a running program against the vehicle process shared through the
 * Bench fixture, typing each line through the console's private Enter-key handler and reading its
 * reply back from the output box. Each test starts the form with Bench.Start, takes a mark of the
 * vehicle's printed lines, and checks only what arrived after it.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ROVInterfaceGUI;
using Xunit;

public class ConsoleTests : IClassFixture<Bench>
{
    private readonly Bench m_bench;

    public ConsoleTests(Bench bench)
    {
        m_bench = bench;
    }

    [Fact]
    public void ConsoleCommandsReachTheVehicle()
    {
        using (Form1 form = m_bench.Start())
        {
            Bench.Menu(form, "Command Console").PerformClick();
            // The console is reached through a static field of Form1, so the test sees the same
            // object the menu item showed.
            CommandConsole console = Form1.cmdConsole;
            Assert.True(console.Visible);
            Assert.Equal("Command Console", console.Text);
            int mark = m_bench.Mark();
            Enter(console, "motor 2 30");
            Enter(console, "ping");
            Enter(console, "light 1 50");
            // Expect matches these lines in order among everything printed since the mark, so
            // other traffic between them does not fail the test.
            m_bench.Expect(mark, "thruster 2 speed 30", "ping", "light 1 power 50");
            // A condition that never holds just runs the message loop for 1.2 s, giving the
            // heading label time to take a value before it is compared with the console's reply.
            Workspace.Until(() => false, 1200);
            Assert.Equal("heading " + Bench.Find<Label>(form, "LBL_HeadingData").Text, Enter(console, "heading"));

            // The same console instance must come back on the next menu click, so Close is checked
            // to leave it usable.
            console.Close();
            Assert.False(console.Visible);
            Bench.Menu(form, "Command Console").PerformClick();
            Assert.True(console.Visible);
            form.Close();
        }
    }

    [Fact]
    public void ConsoleErrorsSendNothing()
    {
        using (Form1 form = m_bench.Start())
        {
            CommandConsole console = Form1.cmdConsole;
            int mark = m_bench.Mark();
            // A malformed number, a missing argument and an unknown command must each answer with
            // a line starting "error".
            Assert.StartsWith("error", Enter(console, "motor x"));
            Assert.StartsWith("error", Enter(console, "motor 1"));
            Assert.StartsWith("error", Enter(console, "fly"));
            // Clicking Reconnect while connected disconnects, so ping must now fail in the console
            // too.
            Bench.Menu(form, "Reconnect").PerformClick();
            Assert.StartsWith("error", Enter(console, "ping"));
            // 300 ms lets any stray line reach the vehicle before the test checks that nothing was
            // printed.
            Workspace.Until(() => false, 300);
            Assert.Empty(m_bench.Lines(mark));
            form.Close();
        }
    }

    /* types the line and Enter; returns what the console printed for it */
    private static string Enter(CommandConsole console, string line)
    {
        TextBox input = Bench.Find<TextBox>(console, "TB_Input");
        input.Text = line;
        // No real key reaches the form, so the private KeyDown handler is invoked by reflection
        // with an Enter key.
        typeof(CommandConsole).GetMethod("TB_Input_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(console, new object[] { input, new KeyEventArgs(Keys.Enter) });
        // The reply is the last non-empty line of the output box; for lines "a", "b", "" this
        // returns "b".
        return Bench.Find<TextBox>(console, "TB_Output").Lines.Reverse().First(text => text.Length > 0);
    }
}
