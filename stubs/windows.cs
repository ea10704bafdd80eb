// Stand-in for the declaration windows.h gives a window handle's target: a struct of one int.
// The handles themselves come from the native user32/avicap32 stand-in (stubs/win32.c).
public struct HWND__
{
    public int unused;
}
