/// <summary>
/// The device members that Module1 reaches through pointers to the managed objects.
/// </summary>
internal partial class Module1
{
    internal unsafe static short ThrusterGetSpeed(ROVInterface.Thruster* self)
    {
        return (*self).getSpeed();
    }

    /// <summary>
    /// Sets the speed, which sends it to the vehicle.
    /// </summary>
    internal unsafe static void ThrusterSetSpeed(ROVInterface.Thruster* self, short speed)
    {
        (*self).setSpeed(speed);
    }

    internal unsafe static short LightGetPower(ROVInterface.Light* self)
    {
        return (*self).getPower();
    }

    internal unsafe static void LightSetPower(ROVInterface.Light* self, short power)
    {
        (*self).setPower(power);
    }

    /// <summary>
    /// BoundDevice's destructor: lets go of its bindings and its device.
    /// </summary>
    internal unsafe static void DestroyBoundDevice(BotInterface.BoundDevice* self)
    {
        (*self).m_bindings.Clear();
        (*self).m_device = null;
    }

    /// <summary>
    /// Device's destructor: lets go of its buffers.
    /// </summary>
    internal unsafe static void DestroyDevice(Device* self)
    {
        (*self).m_input = null;
        (*self).m_output = null;
    }

    /// <summary>
    /// The bot's input: every bound device gets it.
    /// </summary>
    internal static void ForwardInput(BotInterface bot, int actionID, int data)
    {
        foreach (BotInterface.BoundDevice device in bot.m_boundDevices)
        {
            device.onInput(actionID, data);
        }
    }
}
