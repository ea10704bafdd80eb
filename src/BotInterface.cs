/*
 * Models devices that are reached through packets made of an action, a device id, a 1-based
 * offset, a length and data. bind keeps devices in listing order, and newDevice builds them.
 * interpret and mapOutputToInput copy a matching packet's data into a device's output buffer, and
 * writeToOutput reads that buffer back unchanged. Subclasses override bind, interpret and onInput.
 */
using System;
using System.Collections.Generic;

public class BotInputCallback : DxInput.InputCallbackType
{
    private BotInterface m_bot;

    public void setBot(BotInterface bot)
    {
        m_bot = bot;
    }

    public override void input(int actionID, int data)
    {
        // Input that arrives before setBot is called is dropped.
        if (m_bot == null) return;
        Module1.ForwardInput(m_bot, actionID, data);
    }
}

public class BotInterface
{
    public class Device
    {
        private BotInterface m_bot;

        /// <summary>
        /// Held as bytes, so newDevice truncates wider ints; a count of 300 becomes 44.
        /// </summary>
        private readonly byte m_deviceID;
        private readonly byte m_type;

        private readonly byte m_numInput;
        private readonly byte m_numOutput;

        internal byte[] m_input;
        internal byte[] m_output;

        internal Device(BotInterface bot,
            byte deviceID,
            byte type,
            byte numInput,
            byte numOutput)
        {
            m_bot = bot;
            m_deviceID = deviceID;
            m_type = type;
            m_numInput = numInput;
            m_numOutput = numOutput;
            m_input = new byte[numInput];
            m_output = new byte[numOutput];
        }

        /// <summary>
        /// These getters cast to sbyte, so stored values of 128–255 come back negative; comparisons
        /// cast back to byte so that those ids still match.
        /// </summary>
        public sbyte getDeviceId()
        {
            return (sbyte)m_deviceID;
        }

        public sbyte getDeviceType()
        {
            return (sbyte)m_type;
        }

        public sbyte getNumInputs()
        {
            return (sbyte)m_numInput;
        }

        public sbyte getNumOutputs()
        {
            return (sbyte)m_numOutput;
        }

        internal void mapOutputToInput(BotPacket packet)
        {
            // Only 'O' packets addressed to this device are copied; offset 1 is m_output[0].
            if (packet.action == 'O' && packet.deviceId == (byte)getDeviceId()
                && fitsIn(packet.data, m_output, packet.offset - 1, packet.length))
            {
                Array.Copy(packet.data, 0, m_output, packet.offset - 1, packet.length);
            }
        }

        public int writeToOutput(byte[] buffer, int offset, int length)
        {
            // Example: with 2 outputs, offset 0 and length 2 copy 2 bytes; with offset 1 they copy
            // only 1.
            int copied = Math.Min(length, m_numOutput - offset);
            Array.Copy(m_output, offset, buffer, 0, copied); //note: unprocessed data! That's the point.
            return copied;
        }
    }

    public class BoundDevice
    {
        public class Action
        {
            public static Action None = new Action(-1);

            public int actionID;

            protected Action(int actionID)
            {
                this.actionID = actionID;
            }
        }

        public sbyte getDeviceId() { return 0; }

        public sbyte getInput()
        {
            sbyte deviceId = 0;
            if (m_device != null)
            {
                deviceId = m_device.getDeviceId();
            }
            // Returns 0 when no device is attached.
            return deviceId;
        }

        public sbyte outputDinA(int actionSignature)
        {
            // Only the signature's low byte picks the binding, so 0x105 selects index 5;
            // Action.None yields -1.
            sbyte x = (sbyte)m_bindings[actionSignature & 0xff].actionID;
            return x;
        }

        /* bindings */
        protected internal List<Action> m_bindings = new List<Action>();

        protected internal Device m_device;

        protected internal virtual void onInput(int id, int data)
        {
        }
    }

    protected List<Device> m_devices = new List<Device>();

    /* devices that take input, in listing order */
    internal List<BoundDevice> m_boundDevices = new List<BoundDevice>();

    public BotInterface()
    {
    }

    //intercepts device listing
    public virtual void bind(int deviceId, Device device)
    {
        m_devices.Add(device);
    }

    protected virtual Device newDevice(BotInterface bot, int deviceID, int type, int numInputs, int numOutputs)
    {
        return new Device(bot, (byte)deviceID, (byte)type, (byte)numInputs, (byte)numOutputs);
    }

    protected virtual void interpret(BotPacket command)
    {
        //find devices with matching IDs
        foreach (Device device in m_devices)
        {
            // Every listed device with this id receives the data, not only the first.
            if ((byte)device.getDeviceId() == command.deviceId
                && fitsIn(command.data, device.m_output, command.offset - 1, command.length))
            {
                /* copy data */
                Array.Copy(command.data, 0, device.m_output, command.offset - 1, command.length);
            }
        }
    }

    private static bool fitsIn(byte[] source, byte[] target, int targetIndex, int length)
    {
        // Example: a 2-byte output buffer with offset 1 and length 2 gives targetIndex 0, and 2 <=
        // 2 fits; offset 0 gives targetIndex -1, so the copy is refused.
        return source != null && target != null && length >= 0 && targetIndex >= 0
            && length <= source.Length && length <= target.Length - targetIndex;
    }
}

public class BotPacket
{
    public sbyte action;
    public byte deviceId;
    public sbyte offset;
    public sbyte length;
    public byte[] data;
    public bool dynamic;

    public BotPacket(sbyte action, byte deviceId, sbyte offset, sbyte length, byte[] data)
    {
        this.action = action;
        this.deviceId = deviceId;
        this.offset = offset;
        this.length = length;
        this.data = data;
        // Only this constructor sets dynamic; the empty constructor leaves it false.
        this.dynamic = true;
    }

    public BotPacket()
    {
        action = 0;
        deviceId = 0;
        offset = 0;
        length = 0;
        data = null;
        dynamic = false;
    }
}
