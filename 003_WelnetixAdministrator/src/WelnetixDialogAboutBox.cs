using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Help > About: the program.
    /// </summary>
    internal class WelnetixDialogAboutBox : Form
    {
        public WelnetixDialogAboutBox()
        {
            Text = "About Welnetix Administrator";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Together with FixedDialog, the box cannot be resized, maximized or minimized.
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);

            var logo = new PictureBox { Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.CenterImage, Image = WelnetixResources.welnetixLogo };
            var product = new Label { AutoSize = true, Location = new Point(72, 16), Font = new Font(Font, FontStyle.Bold), Text = "Welnetix Administrator" };
            // Because DialogResult is set, a click closes a modal ShowDialog with OK and needs no
            // handler.
            var buttonOk = new Button { Location = new Point(233, 95), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { logo, product, buttonOk });
            // Enter and Esc both close the box through the same OK button.
            AcceptButton = CancelButton = buttonOk;
        }
    }
}
