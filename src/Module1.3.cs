using System.Runtime.InteropServices;


partial class Module1
{
    /// <summary>
    /// Opens an existing port exclusively for read and write, storing the handle in serial's first
    /// int.
    /// </summary>
    internal unsafe static SerialInterface* OpenPort(SerialInterface* serial, char* portName)
    {
        *(int*)serial = CreateFileW(portName, 0xC0000000, 0, null, 3, 0, null);
        return serial;
    }

    internal unsafe static void ClosePort(SerialInterface* serial)
    {
        // Zero means closed, so repeated closes do nothing.
        if (*(int*)serial != 0) {
            CloseHandle(*(int*)serial);
            *(int*)serial = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPortOpen(SerialInterface* serial)
    {
        bool isOpen = *(int*)serial != 0;
        return isOpen;
    }
}
