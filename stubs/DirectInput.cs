// Stand-in for DirectInput (dinput8), which these machines lack: one joystick whose changes are
// lines "control value" appended to the text file JOYSTICK in the working directory. No file
// means no joystick; a line that isn't two numbers is skipped.
using System.Collections.Generic;
using System.IO;
using System.Text;

public class IDirectInput8W
{
    private const string JoystickFile = "JOYSTICK";

    private readonly Queue<int[]> m_changes = new Queue<int[]>();
    private long m_read;

    public IDirectInput8W()
    {
        // Only changes made after the device is opened count.
        m_read = File.Exists(JoystickFile) ? new FileInfo(JoystickFile).Length : 0;
    }

    /// <summary>
    /// The next change since the last poll; false when there is none left.
    /// </summary>
    public bool GetDeviceData(out int control, out int value)
    {
        if (m_changes.Count == 0)
        {
            readChanges();
        }
        control = value = 0;
        if (m_changes.Count == 0)
        {
            return false;
        }
        int[] change = m_changes.Dequeue();
        control = change[0];
        value = change[1];
        return true;
    }

    /* takes the whole lines added since the last read */
    private void readChanges()
    {
        if (!File.Exists(JoystickFile))
        {
            return;
        }
        byte[] added;
        using (FileStream file = new FileStream(JoystickFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            file.Position = m_read;
            added = new byte[file.Length - m_read];
            file.Read(added, 0, added.Length);
        }
        int end = System.Array.LastIndexOf(added, (byte)'\n') + 1;
        m_read += end;
        foreach (string line in Encoding.ASCII.GetString(added, 0, end).Split('\n'))
        {
            string[] parts = line.Split(new[] { ' ', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
            int control, value;
            if (parts.Length == 2 && int.TryParse(parts[0], out control) && int.TryParse(parts[1], out value))
            {
                m_changes.Enqueue(new[] { control, value });
            }
        }
    }
}
