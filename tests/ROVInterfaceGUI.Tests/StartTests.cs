/*
 * Starts the main form in a bare workspace, with nothing on COM1, and checks its title, its group
 * boxes and pictures, and that closing it clears Form1.rov.
 */
using System.Linq;
using System.Windows.Forms;
using ROVInterfaceGUI;
using Xunit;

public class StartTests
{
    [Fact]
    public unsafe void StartShowsTheMainWindowWithItsGroupsAndPictures()
    {
        using (Workspace workspace = new Workspace())
        using (Form1 form = new Form1())
        {
            form.Show();
            // Form1.rov is set even though no vehicle answers.
            Assert.True(Workspace.Until(() => Form1.rov != null));
            // With no vehicle on the port, the port stays closed.
            Assert.False(Module1.IsPortOpen(new ROVSettings().m_Serial));

            Assert.Equal("DOFROV Remote Interface", form.Text);
            // Ordinal sorting makes the expected order independent of the form's layout order.
            Assert.Equal(new[] { "Ballast", "Compass", "Controls", "IR", "Information", "Lights", "Misc", "Video Control" },
                form.Controls.OfType<GroupBox>().Select(group => group.Text).OrderBy(text => text, System.StringComparer.Ordinal));
            foreach (string name in new[] { "pictureBox2", "pictureBox3" })
            {
                PictureBox picture = Bench.Find<PictureBox>(form, name);
                Assert.NotNull(picture.Image);
            }
            form.Close();
            // Closing the form must clear the static interface again.
            Assert.Null(Form1.rov);
        }
    }
}
