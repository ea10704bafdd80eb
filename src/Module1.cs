using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the wrapped call's result unchanged.
    /// </summary>
    internal static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// The number the next snapshot file takes.
    /// </summary>
    internal static int SnapshotNumber;

    [DllImport("user32.dll")]
    internal static extern int SendMessageW(IntPtr hWnd, uint Msg, uint wParam, nint lParam);
}
