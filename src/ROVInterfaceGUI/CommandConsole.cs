/*
 * A small console window that runs one typed command each time Enter is pressed, appends the
 * command and its outcome to a read-only log, and drives the ROVInterface held in Form1.rov.
 * TB_Input_KeyDown hands the typed line to Run. Run splits the line into words, checks the command
 * name, parses the numbers and checks how many there are, and only then calls Ping, SetMotor,
 * SetLight or ROVHeading. When the user closes the window it is only hidden, so the same instance
 * and its log stay alive.
 */
namespace ROVInterfaceGUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Runs the interface's commands on Form1.rov, one line at a time: ping, motor channel speed,
    /// light index power and heading.
    /// </summary>
    public class CommandConsole : Form
    {
        private TextBox TB_Output;
        private TextBox TB_Input;

        public CommandConsole()
        {
            this.TB_Output = new TextBox();
            this.TB_Input = new TextBox();

            this.TB_Output.Dock = DockStyle.Fill;
            this.TB_Output.Multiline = true;
            this.TB_Output.Name = "TB_Output";
            this.TB_Output.ReadOnly = true;
            this.TB_Output.ScrollBars = ScrollBars.Vertical;

            this.TB_Input.Dock = DockStyle.Bottom;
            this.TB_Input.Name = "TB_Input";
            this.TB_Input.KeyDown += new KeyEventHandler(this.TB_Input_KeyDown);

            base.ClientSize = new Size(400, 250);
            base.Controls.Add(this.TB_Output);
            base.Controls.Add(this.TB_Input);
            this.Text = "Command Console";
            base.FormClosing += new FormClosingEventHandler(this.CommandConsole_FormClosing);
        }

        private void TB_Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks the Enter key as handled so the text box does nothing more with it.
                e.SuppressKeyPress = true;
                // The command is logged before it runs, and the result follows on the next line.
                // For example, "motor 2 100" logs "> motor 2 100" and then "motor 2 speed 100".
                this.TB_Output.AppendText("> " + this.TB_Input.Text + Environment.NewLine
                    + this.Run(this.TB_Input.Text) + Environment.NewLine);
                this.TB_Input.Clear();
            }
        }

        /// <summary>
        /// Runs one command and tells what was done; an error sends nothing.
        /// </summary>
        private string Run(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            // The number of arguments each command expects: 2 for motor and light, 0 for the rest.
            // Any other name also gets 0, and the next check rejects it.
            int count = command == "motor" || command == "light" ? 2 : 0;
            // An empty or blank line gives command "", which ends up here as an unknown command.
            if (command != "ping" && command != "heading" && count == 0)
            {
                return "error: unknown command \"" + command + "\"";
            }
            // At least one word exists here because an empty line was already rejected, so the
            // array length is never negative.
            int[] arguments = new int[words.Length - 1];
            for (int i = 0; i < arguments.Length; i++)
            {
                // Parsing happens before the count check, so "ping x" reports that "x" is not a
                // number rather than the wrong count.
                if (!int.TryParse(words[i + 1], out arguments[i]))
                {
                    return "error: \"" + words[i + 1] + "\" is not a number";
                }
            }
            // For example, "motor 3" gives "error: motor takes 2 numbers", and "ping 1" gives
            // "error: ping takes 0 numbers".
            if (arguments.Length != count)
            {
                return "error: " + command + " takes " + count + " numbers";
            }
            // The connection is checked only after the syntax, so syntax errors are reported even
            // with no vehicle.
            ROVInterface rov = Form1.rov;
            if (rov == null)
            {
                return "error: not connected";
            }
            switch (command)
            {
                case "ping":
                    rov.Ping();
                    return "ping sent";
                case "motor":
                    // The short cast keeps the low 16 bits, so values outside -32768..32767 wrap.
                    // For example, 70000 becomes 4464.
                    rov.SetMotor(arguments[0], (short)arguments[1]);
                    return "motor " + arguments[0] + " speed " + arguments[1];
                case "light":
                    rov.SetLight(arguments[0], (short)arguments[1]);
                    return "light " + arguments[0] + " power " + arguments[1];
                default:
                    // Only "heading" can reach the default case, because the earlier checks admit
                    // just the four names.
                    return "heading " + rov.ROVHeading(0);
            }
        }

        /// <summary>
        /// Closing only hides the console, so the menu can show it again.
        /// </summary>
        private void CommandConsole_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is turned into a hide. Closes for other reasons,
            // such as the application exiting, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                base.Hide();
            }
        }
    }
}
