using System.Configuration;
using System.Runtime.InteropServices;

/// <summary>
/// Built in the interface constructor and passed with every send.
/// </summary>
public class ROVSettings
{
    /* the link: the serial port named by the setting Port */
    internal unsafe SerialInterface* m_Serial;

    public unsafe ROVSettings()
    {
        string port = ConfigurationManager.AppSettings["Port"] ?? "COM1";
        m_Serial = (SerialInterface*)Marshal.AllocHGlobal(sizeof(SerialInterface));
        fixed (char* portName = port)
        {
            Module1.OpenPort(m_Serial, portName);
        }
        // A read returns at once with what has arrived, so polling never waits for the vehicle.
        Module1.COMMTIMEOUTS timeouts = new Module1.COMMTIMEOUTS { ReadIntervalTimeout = uint.MaxValue };
        Module1.SetCommTimeouts(*(int*)m_Serial, ref timeouts);
    }
}
