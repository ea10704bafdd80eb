/*
 * An Options dialog with one spin box for the capture driver index, limited to 0 through 9. The
 * box is filled from the CaptureDriver key of the executable's configuration file when the dialog
 * is built. GetCaptureDriverIndex reads the box, and SaveData reopens the configuration, replaces
 * the key with that index and saves it. The OK button only closes the dialog with DialogResult.OK,
 * so the caller must call SaveData.
 */
namespace ROVInterfaceGUI
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The Options dialog: the capture driver's index, 0 to 9 as Video for Windows numbers its
    /// drivers, kept in the program's settings as CaptureDriver.
    /// </summary>
    public class Settings : Form
    {
        private NumericUpDown NUD_CaptureDriver;
        private Label label1;
        private Button BTN_OK;

        public Settings()
        {
            this.label1 = new Label();
            this.NUD_CaptureDriver = new NumericUpDown();
            this.BTN_OK = new Button();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 16);
            this.label1.Text = "Capture driver:";

            this.NUD_CaptureDriver.Location = new Point(110, 12);
            this.NUD_CaptureDriver.Name = "NUD_CaptureDriver";
            this.NUD_CaptureDriver.Size = new Size(50, 20);
            this.NUD_CaptureDriver.Minimum = 0;
            // The range is set before the saved value is assigned, so that value is checked
            // against 0 to 9.
            this.NUD_CaptureDriver.Maximum = 9;
            KeyValueConfigurationElement saved = OpenSettings().AppSettings.Settings["CaptureDriver"];
            // A missing key gives 0. A saved value that is not a number makes Convert.ToInt32
            // throw. A number outside 0 to 9 makes setting Value throw
            // ArgumentOutOfRangeException.
            this.NUD_CaptureDriver.Value = saved == null ? 0 : Convert.ToInt32(saved.Value);

            this.BTN_OK.Location = new Point(85, 48);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Text = "OK";
            this.BTN_OK.DialogResult = DialogResult.OK;

            base.ClientSize = new Size(180, 84);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.NUD_CaptureDriver);
            base.Controls.Add(this.BTN_OK);
            // With AcceptButton set, Enter presses OK, and its DialogResult closes a modal dialog.
            base.AcceptButton = this.BTN_OK;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
        }

        public int GetCaptureDriverIndex()
        {
            return (int)this.NUD_CaptureDriver.Value;
        }

        public void SaveData()
        {
            Configuration config = OpenSettings();
            // The old entry is removed first so the key holds only the new index.
            config.AppSettings.Settings.Remove("CaptureDriver");
            config.AppSettings.Settings.Add("CaptureDriver", Convert.ToString(GetCaptureDriverIndex()));
            // Modified writes only the settings that changed.
            config.Save(ConfigurationSaveMode.Modified);
        }

        /* the program's settings file, read afresh */
        private static Configuration OpenSettings()
        {
            // None opens the application's own .config file rather than a per-user one. Every call
            // rereads it, so a new dialog sees the last saved value.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }
    }
}
