/// <summary>
/// Joystick input through DirectInput: each poll hands the joystick's changes to the callback.
/// </summary>
public class DxInput
{
    public class InputCallbackType
    {
        public virtual unsafe void input(int actionID, int data)
        {
            InputCallbackType self = this;
            Module1.InputCallbackInput(&self, actionID, data);
        }
    }

    private readonly InputCallbackType m_callback;
    private readonly IDirectInput8W m_directInput = new IDirectInput8W();

    public DxInput(InputCallbackType callback)
    {
        m_callback = callback;
    }

    /// <summary>
    /// Each change since the last poll reaches the callback as input(control, value).
    /// </summary>
    public void Update()
    {
        int control;
        int value;
        while (m_directInput.GetDeviceData(out control, out value))
        {
            m_callback.input(control, value);
        }
    }
}
