using System.Runtime.InteropServices;
using System.Threading;


partial class Module1
{
    /// <summary>
    /// Opens an existing port exclusively for read and write, storing the handle in serial's first
    /// int, or 0 (closed) when the open fails with INVALID_HANDLE_VALUE.
    /// </summary>
    internal unsafe static SerialInterface* OpenPort(SerialInterface* serial, char* portName)
    {
        int handle = CreateFileW(portName, 0xC0000000, 0, null, 3, 0, null);
        *(int*)serial = handle == -1 ? 0 : handle;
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

    /// <summary>
    /// Writes the first count bytes to the port; nothing when count is 0 or there are no bytes.
    /// </summary>
    internal unsafe static void SendBytes(ROVSettings settings, byte[] bytes, int count)
    {
        if (bytes != null && count > 0)
        {
            uint written;
            WriteFile(*(int*)settings.m_Serial, bytes, (uint)count, out written, null);
        }
    }

    /// <summary>
    /// Reads what has arrived into buffer and returns the count, 0 when nothing has.
    /// </summary>
    internal unsafe static int ReceiveBytes(ROVSettings settings, byte[] buffer)
    {
        uint read;
        if (!ReadFile(*(int*)settings.m_Serial, buffer, (uint)buffer.Length, out read, null))
        {
            return 0;
        }
        return (int)read;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct COMMTIMEOUTS
    {
        public uint ReadIntervalTimeout;
        public uint ReadTotalTimeoutMultiplier;
        public uint ReadTotalTimeoutConstant;
        public uint WriteTotalTimeoutMultiplier;
        public uint WriteTotalTimeoutConstant;
    }

    [DllImport("kernel32")]
    internal unsafe static extern int CreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode, void* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile);

    [DllImport("kernel32")]
    internal static extern int CloseHandle(int hObject);

    [DllImport("kernel32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal unsafe static extern bool WriteFile(int hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, NativeOverlapped* lpOverlapped);

    [DllImport("kernel32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal unsafe static extern bool ReadFile(int hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead, NativeOverlapped* lpOverlapped);

    [DllImport("kernel32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool SetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);
}
