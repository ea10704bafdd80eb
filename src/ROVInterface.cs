using System.Collections.Generic;
using System.Linq;

public class ROVInterface : BotInterface
{
    private ROVSettings m_Settings;

    /* what the vehicle has sent that is not yet a whole packet */
    private readonly List<byte> m_received = new List<byte>();

    public ROVInterface()
    {
        m_Settings = new ROVSettings();
        // Asks the vehicle to list its devices; they are bound as its answers are taken in.
        interpret(new BotPacket((sbyte)'Q', 0, 0, 0, null));
    }

    /// <summary>
    /// Sends the packet to the vehicle, then passes it to the base class so matching local device
    /// buffers get the same data.
    /// </summary>
    protected override void interpret(BotPacket command)
    {
        // 'P' and 'Q' send the header's first byte, 'S' its first two and any other action all
        // four.
        int headerLength;
        switch (command.action)
        {
            case (sbyte)'P':
            case (sbyte)'Q':
                headerLength = 1;
                break;
            case (sbyte)'S':
                headerLength = 2;
                break;
            default:
                headerLength = 4;
                break;
        }
        // The header is always four bytes, with offset and length narrowed to one byte each.
        byte[] header = { (byte)command.action, command.deviceId, (byte)command.offset, (byte)command.length };
        Module1.SendBytes(m_Settings, header, headerLength);
        // The payload must follow its header, so this send keeps its place after the header send.
        Module1.SendBytes(m_Settings, command.data, command.length);
        base.interpret(command);
    }

    public override unsafe void bind(int deviceId, Device device)
    {
        base.bind(deviceId, device);
        sbyte type = device.getDeviceType();
        if (type == Module1.ThrusterTypeCode(null))
        {
            m_boundDevices.Add(new Thruster(this, device));
        }
        else if (type == Module1.LightTypeCode(null))
        {
            m_boundDevices.Add(new Light(this, device));
        }
        else if (type == Module1.SensorTypeCode(null))
        {
            m_boundDevices.Add(new Sensor(device));
        }
    }

    /// <summary>
    /// Takes in what the vehicle has sent, without waiting. Its packets carry the whole 4-byte
    /// header [action, deviceId, offset, length] and then length data bytes; a packet that has not
    /// fully arrived stays until a later read completes it.
    /// </summary>
    private void receive()
    {
        byte[] buffer = new byte[256];
        int count;
        while ((count = Module1.ReceiveBytes(m_Settings, buffer)) > 0)
        {
            m_received.AddRange(buffer.Take(count));
        }
        while (m_received.Count >= 4 && m_received.Count >= 4 + m_received[3])
        {
            int length = m_received[3];
            BotPacket packet = new BotPacket((sbyte)m_received[0], m_received[1], (sbyte)m_received[2], (sbyte)length,
                m_received.GetRange(4, length).ToArray());
            m_received.RemoveRange(0, 4 + length);
            if (packet.action == 'Q' && length >= 3)
            {
                // A listing: type, number of inputs, number of outputs.
                bind(packet.deviceId, newDevice(this, packet.deviceId, packet.data[0], packet.data[1], packet.data[2]));
            }
            else if (packet.action == 'O')
            {
                foreach (Device device in m_devices)
                {
                    device.mapOutputToInput(packet);
                }
            }
        }
    }

    /// <summary>
    /// Channel 0 is forward/reverse, 1 left/right and 2 up/down: the thrusters in listing order.
    /// Channels without a thruster are ignored.
    /// </summary>
    public void SetMotor(int channel, short speed)
    {
        Thruster thruster = m_boundDevices.OfType<Thruster>().ElementAtOrDefault(channel);
        if (thruster != null)
        {
            thruster.setSpeed(speed);
        }
    }

    public int GetNumLights()
    {
        return m_boundDevices.OfType<Light>().Count();
    }

    public void SetLight(int index, short power)
    {
        Light light = m_boundDevices.OfType<Light>().ElementAtOrDefault(index);
        if (light != null)
        {
            light.setPower(power);
        }
    }

    public void Ping()
    {
        interpret(new BotPacket((sbyte)'P', 0, 0, 0, null));
    }

    /// <summary>
    /// The n-th sensor's heading, after taking in what the vehicle has sent; 0 while there is none.
    /// </summary>
    public int ROVHeading(int n)
    {
        receive();
        Sensor sensor = m_boundDevices.OfType<Sensor>().ElementAtOrDefault(n);
        return sensor == null ? 0 : sensor.getHeading();
    }

    /// <summary>
    /// Closes the link; bit 0 of flags also frees the port object, as the serial interface's
    /// deleting destructor does.
    /// </summary>
    public unsafe void Destroy(uint flags)
    {
        Module1.DeleteSerialInterface(m_Settings.m_Serial, flags);
    }

    public class Sensor : BoundDevice
    {
        public Sensor(Device device)
        {
            m_device = device;
        }

        /// <summary>
        /// Two output bytes, low first.
        /// </summary>
        public int getHeading()
        {
            byte[] value = new byte[2];
            if (m_device.writeToOutput(value, 0, 2) < 2)
            {
                return 0;
            }
            return value[0] | value[1] << 8;
        }
    }

    public class Control : BoundDevice
    {
        private readonly ROVInterface m_rov;

        /* what the vehicle was last sent: a thruster's speed, a light's power */
        private short m_value;

        public Control(ROVInterface rov, Device device)
        {
            m_rov = rov;
            m_device = device;
        }

        protected short getValue()
        {
            return m_value;
        }

        /// <summary>
        /// Keeps the value and sends it to the vehicle as an 'O' packet: offset 1, two bytes, low
        /// first.
        /// </summary>
        protected void setValue(short value)
        {
            m_value = value;
            byte[] data = { (byte)value, (byte)(value >> 8) };
            m_rov.interpret(new BotPacket((sbyte)'O', (byte)m_device.getDeviceId(), 1, 2, data));
        }
    }

    public class Thruster : Control
    {
        public Thruster(ROVInterface rov, Device device) : base(rov, device)
        {
        }

        public short getSpeed()
        {
            return getValue();
        }

        public void setSpeed(short speed)
        {
            setValue(speed);
        }

        protected internal override unsafe void onInput(int id, int data)
        {
            Thruster self = this;
            Module1.ThrusterHandleInput(&self, id, data);
        }
    }

    public class Light : Control
    {
        public Light(ROVInterface rov, Device device) : base(rov, device)
        {
        }

        public short getPower()
        {
            return getValue();
        }

        public void setPower(short power)
        {
            setValue(power);
        }

        protected internal override unsafe void onInput(int id, int data)
        {
            Light self = this;
            Module1.LightHandleInput(&self, id, data);
        }
    }
}
