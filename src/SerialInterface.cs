/// <summary>
/// The serial port: Module1's port functions keep its handle as the int at offset 0, 0 when closed.
/// </summary>
public struct SerialInterface
{
    internal int m_handle;
}
