/*
 * Runs the program against the vehicle process and checks each menu item, slider and button by the
 * lines the vehicle prints. ProtocolTests, in the same file, checks packet framing byte by byte on
 * a raw pty, or on devices built with no interface at all.
 */
using System.Linq;
using System.Windows.Forms;
using ROVInterfaceGUI;
using Xunit;

public class LinkTests : IClassFixture<Bench>
{
    private readonly Bench m_bench;

    public LinkTests(Bench bench)
    {
        m_bench = bench;
    }

    [Fact]
    public void StartConnectsAndListsTheVehiclesDevices()
    {
        // The mark is taken before Start so the query sent while connecting is counted.
        int mark = m_bench.Mark();
        using (Form1 form = m_bench.Start())
        {
            m_bench.Expect(mark, "query");
            // While connected the menu item reads "Reconnect"; after a disconnect it reads
            // "Connect".
            Assert.Equal("Reconnect", Bench.Menu(form, "Reconnect").Text);
            // The vehicle process lists two lights, which is also what Bench.Start waits for.
            Assert.Equal(2, Form1.rov.GetNumLights());
            form.Close();
        }
    }

    [Fact]
    public void PingMenuPingsTheVehicle()
    {
        using (Form1 form = m_bench.Start())
        {
            int mark = m_bench.Mark();
            Bench.Menu(form, "Ping").PerformClick();
            m_bench.Expect(mark, "ping");
            form.Close();
        }
    }

    [Fact]
    public void ForwardReverseSliderDrivesTheFirstThruster()
    {
        using (Form1 form = m_bench.Start())
        {
            int mark = m_bench.Mark();
            // Setting Value is enough to send the speed, with no click or key; 40 reaches thruster
            // 0 as speed 40.
            Bench.Find<TrackBar>(form, "TB_ForwardReverse").Value = 40;
            m_bench.Expect(mark, "thruster 0 speed 40");
            form.Close();
        }
    }

    [Fact]
    public void StopZeroesTheThrustersThatMovedThenPings()
    {
        using (Form1 form = m_bench.Start())
        {
            // Thrusters 0 and 2 are moved before the mark, so only the stop's own traffic is
            // checked.
            Bench.Find<TrackBar>(form, "TB_ForwardReverse").Value = 40;
            Bench.Find<TrackBar>(form, "TB_UpDown").Value = 20;
            int mark = m_bench.Mark();
            Bench.Find<Button>(form, "BTN_StopROV").PerformClick();
            // Stop zeroes only the thrusters that moved and then pings.
            m_bench.Expect(mark, "thruster 0 speed 0", "thruster 2 speed 0", "ping");
            // Thruster 1 was never moved, so no zero may be sent to it.
            Assert.DoesNotContain("thruster 1 speed 0", m_bench.Lines(mark));
            form.Close();
        }
    }

    [Fact]
    public void LightToggleSwitchesBothLightsAndThePicture()
    {
        using (Form1 form = m_bench.Start())
        {
            Button toggle = Bench.Find<Button>(form, "BTN_LightToggle");
            PictureBox picture = Bench.Find<PictureBox>(form, "pictureBox3");
            // The image object is kept so the toggle can be checked to swap it for another, by
            // reference.
            System.Drawing.Image off = picture.Image;
            int mark = m_bench.Mark();
            toggle.PerformClick();
            m_bench.Expect(mark, "light 0 power 100", "light 1 power 100");
            Assert.Equal("Turn Lights OFF", toggle.Text);
            System.Drawing.Image on = picture.Image;
            Assert.NotSame(off, on);

            mark = m_bench.Mark();
            toggle.PerformClick();
            m_bench.Expect(mark, "light 0 power 0", "light 1 power 0");
            Assert.Equal("Turn Lights ON", toggle.Text);
            Assert.NotSame(on, picture.Image);
            form.Close();
        }
    }

    [Fact]
    public void HeadingTurnsWithTheLeftRightThruster()
    {
        using (Form1 form = m_bench.Start())
        {
            Label heading = Bench.Find<Label>(form, "LBL_HeadingData");
            // Waits 1.2 s so the heading label shows a settled value before it is read.
            Workspace.Until(() => false, 1200);
            string before = heading.Text;
            // Full turn power must change the heading within 4 s.
            Bench.Find<TrackBar>(form, "TB_LeftRight").Value = 100;
            Assert.True(Workspace.Until(() => heading.Text != before, 4000));
            // Resets the turn so the shared vehicle process does not keep turning for the next
            // tests in the fixture.
            Bench.Find<TrackBar>(form, "TB_LeftRight").Value = 0;
            form.Close();
        }
    }

    [Fact]
    public void ReconnectMenuDisconnectsThenConnectsAgain()
    {
        using (Form1 form = m_bench.Start())
        {
            ToolStripMenuItem item = Bench.Menu(form, "Reconnect");
            // One click disconnects: Form1.rov becomes null and the item's text becomes "Connect".
            item.PerformClick();
            Assert.Null(Form1.rov);
            Assert.Equal("Connect", item.Text);

            // Disconnected, the controls still move and send nothing.
            int mark = m_bench.Mark();
            Bench.Find<TrackBar>(form, "TB_UpDown").Value = 30;
            Bench.Find<Button>(form, "BTN_StopROV").PerformClick();
            Button toggle = Bench.Find<Button>(form, "BTN_LightToggle");
            // Disconnected, the toggle still flips its text.
            toggle.PerformClick();
            Assert.Equal("Turn Lights OFF", toggle.Text);
            Workspace.Until(() => false, 300);
            Assert.Empty(m_bench.Lines(mark));

            // The mark from before the disconnect is reused, so the only line expected since then
            // is the query sent when reconnecting.
            item.PerformClick();
            m_bench.Expect(mark, "query");
            Assert.Equal("Reconnect", item.Text);
            // Reconnecting lists the devices again, so the light count returns to 2.
            Assert.True(Workspace.Until(() => Form1.rov.GetNumLights() == 2));
            form.Close();
        }
    }
}

/// <summary>
/// The protocol rules the link rests on, read and written byte by byte at the vehicle's end.
/// </summary>
public class ProtocolTests
{
    [Fact]
    public void InterpretSendsEachActionsHeaderLength()
    {
        using (Line line = new Line())
        {
            Interface rov = new Interface();
            // The constructor alone sends a single 'Q'.
            Assert.Equal(new byte[] { (byte)'Q' }, line.Sent());
            rov.Ping();
            rov.Interpret('S', 7, 1, 9);
            rov.Interpret('O', 7, 1, 5, 6);
            // Traced: Ping sends 'P' alone; 'S' sends action, id 7 and data 9 with no offset or
            // length; 'O' sends action, id 7, offset 1, length 2, then data 5, 6.
            Assert.Equal(new byte[] { (byte)'P', (byte)'S', 7, 9, (byte)'O', 7, 1, 2, 5, 6 }, line.Sent());
            rov.Destroy(1u);
        }
    }

    [Fact]
    public void InterpretCopiesIntoLocalDeviceBuffersOnlyWhatFits()
    {
        using (Line line = new Line())
        {
            Interface rov = new Interface();
            BotInterface.Device device = rov.List(3, 'T', 2, 2);
            // Offset 1 fills the two-byte output from its start.
            rov.Interpret('O', 3, 1, 1, 2);
            Assert.Equal(new byte[] { 1, 2 }, device.m_output);
            // Offset 2 with two bytes would overrun, offset 0 is below the first, and id 4 is not
            // bound, so none of these three changes the buffer.
            rov.Interpret('O', 3, 2, 8, 9);
            rov.Interpret('O', 3, 0, 8);
            rov.Interpret('O', 4, 1, 8, 9);
            Assert.Equal(new byte[] { 1, 2 }, device.m_output);
            // An id above 127 is bound and reached like any other.
            BotInterface.Device high = rov.List(200, 'T', 2, 2);
            rov.Interpret('O', 200, 1, 3, 4);
            Assert.Equal(new byte[] { 3, 4 }, high.m_output);
            rov.Destroy(1u);
        }
    }

    [Fact]
    public void MapOutputToInputTakesOnlyItsOwnOutputPackets()
    {
        // Built with no interface: id 6, two outputs, starting as zeros.
        BotInterface.Device device = new BotInterface.Device(null, 6, (byte)'S', 0, 2);
        // Wrong action, wrong id and offset 2 are each ignored, as the check after them shows.
        device.mapOutputToInput(new BotPacket((sbyte)'I', 6, 1, 2, new byte[] { 1, 1 }));
        device.mapOutputToInput(new BotPacket((sbyte)'O', 5, 1, 2, new byte[] { 2, 2 }));
        device.mapOutputToInput(new BotPacket((sbyte)'O', 6, 2, 2, new byte[] { 3, 3 }));
        Assert.Equal(new byte[] { 0, 0 }, device.m_output);
        device.mapOutputToInput(new BotPacket((sbyte)'O', 6, 1, 2, new byte[] { 4, 1 }));
        Assert.Equal(new byte[] { 4, 1 }, device.m_output);
        BotInterface.Device high = new BotInterface.Device(null, 200, (byte)'S', 0, 2);
        high.mapOutputToInput(new BotPacket((sbyte)'O', 200, 1, 2, new byte[] { 4, 1 }));
        Assert.Equal(new byte[] { 4, 1 }, high.m_output);
    }

    [Fact]
    public void WriteToOutputIsCappedAtWhatRemainsAfterTheOffset()
    {
        BotInterface.Device device = new BotInterface.Device(null, 1, (byte)'S', 0, 8);
        device.m_output = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 };
        byte[] buffer = new byte[10];
        // Eight outputs from offset 5 leave 3 bytes (5, 6, 7), so the request for 10 is capped at
        // 3 and buffer[3] stays 0.
        Assert.Equal(3, device.writeToOutput(buffer, 5, 10));
        Assert.Equal(new byte[] { 5, 6, 7, 0 }, buffer.Take(4));
    }

    [Fact]
    public void APacketSplitAcrossReadsIsKeptUntilWhole()
    {
        using (Line line = new Line())
        {
            ROVInterface rov = new ROVInterface();
            // The send ends with the first three bytes of an output packet: 'O', id 6, offset 1.
            line.Send((byte)'Q', 6, 0, 3, (byte)'S', 0, 2, (byte)'O', 6, 1);
            Assert.Equal(0, rov.ROVHeading(0));
            // Length 2 and the first data byte arrive, yet the packet is still one byte short, so
            // the heading stays 0.
            line.Send(2, 0x2c);
            Assert.Equal(0, rov.ROVHeading(0));
            line.Send(0x01);
            // With the last byte in, 0x2c then 0x01 give 0x012C, which is 300.
            Assert.Equal(300, rov.ROVHeading(0));
            rov.Destroy(1u);
        }
    }
}
