public class ROVInterface : BotInterface
{
    private ROVSettings m_Settings;

    public ROVInterface()
    {
        m_Settings = new ROVSettings();
    }

    /// <summary>
    /// Sends the packet to the vehicle, then passes it to the base class so matching local device
    /// buffers get the same data.
    /// </summary>
    protected override void interpret(BotPacket command)
    {
        // 'P' and 'Q' pass 1, 'S' passes 2 and any other action passes 4 as the header's third
        // argument.
        int weight;
        switch (command.action)
        {
            case (sbyte)'P':
            case (sbyte)'Q':
                weight = 1;
                break;
            case (sbyte)'S':
                weight = 2;
                break;
            default:
                weight = 4;
                break;
        }
        // The header is always four bytes, with offset and length narrowed to one byte each.
        byte[] header = { (byte)command.action, command.deviceId, (byte)command.offset, (byte)command.length };
        Module1.SendBytes(m_Settings, header, weight);
        // The payload must follow its header, so this send keeps its place after the header send.
        Module1.SendBytes(m_Settings, command.data, command.length);
        base.interpret(command);
    }

    public override void bind(int deviceId, Device device)
    {
        base.bind(deviceId, device);
    }
}
