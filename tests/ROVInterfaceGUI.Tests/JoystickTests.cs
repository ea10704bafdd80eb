/*
 * Checks that lines appended to the workspace's JOYSTICK file drive the thrusters on the vehicle
 * process, that nothing is sent once disconnected, and how a Thruster turns an input id and value
 * into a speed, read back byte by byte over a raw pty.
 */
using System.IO;
using System.Linq;
using ROVInterfaceGUI;
using Xunit;

public class JoystickTests : IClassFixture<Bench>
{
    private readonly Bench m_bench;

    public JoystickTests(Bench bench)
    {
        m_bench = bench;
    }

    [Fact]
    public void AJoystickLineMovesTheThrustersOnTheNextPoll()
    {
        using (Form1 form = m_bench.Start())
        {
            int mark = m_bench.Mark();
            // Input id 2 with value 70 sets every thruster to 70, seen as three lines from the
            // vehicle.
            File.AppendAllText("JOYSTICK", "2 70\n");
            m_bench.Expect(mark, "thruster 0 speed 70", "thruster 1 speed 70", "thruster 2 speed 70");
            form.Close();
        }
    }

    [Fact]
    public void NoInputReachesTheVehicleAfterDisconnect()
    {
        using (Form1 form = m_bench.Start())
        {
            Bench.Menu(form, "Reconnect").PerformClick();
            int mark = m_bench.Mark();
            // After Reconnect has disconnected, neither a set (id 2) nor a step (id 0) may reach
            // the vehicle within the 500 ms wait.
            File.AppendAllText("JOYSTICK", "2 70\n0 1\n");
            Workspace.Until(() => false, 500);
            Assert.Empty(m_bench.Lines(mark));
            form.Close();
        }
    }

    [Fact]
    public void ThrusterInputStepsWhileDataIsNotZeroSetsAndIgnoresOtherIds()
    {
        using (Line line = new Line())
        {
            Interface rov = new Interface();
            rov.List(1, 'T', 2, 2);
            ROVInterface.Thruster thruster = rov.m_boundDevices.OfType<ROVInterface.Thruster>().Single();
            // Drains what the interface sent on construction, so the later read holds only the
            // speed changes.
            line.Sent();
            // Traced: (0,1) steps up by 5 to 5; (1,0) has zero data and leaves 5; (0,7) steps to
            // 10; (1,1) steps down to 5; (2,70) sets 70; (3,9) is ignored.
            short[] speeds = new[] { (0, 0), (0, 1), (1, 0), (0, 7), (1, 1), (2, 70), (3, 9) }.Select(input =>
            {
                thruster.onInput(input.Item1, input.Item2);
                return thruster.getSpeed();
            }).ToArray();
            Assert.Equal(new short[] { 0, 5, 5, 10, 5, 70, 70 }, speeds);
            // Each change is sent to the vehicle, and only the changes.
            byte[] sent = line.Sent();
            // Each packet sent is taken as six bytes with the speed at index 4; four changes give
            // four packets, and the unchanged inputs send none.
            Assert.Equal(new byte[] { 5, 10, 5, 70 }, Enumerable.Range(0, sent.Length / 6).Select(i => sent[i * 6 + 4]));
            rov.Destroy(1u);
        }
    }
}
