using System;

internal partial class Module1
{
    /// <summary>
    /// Returns the wrapped call's result unchanged.
    /// </summary>
    internal static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
    {
        int result = SendMessageW(hWnd, Msg, wParam, lParam);
        return result;
    }
}
