/*
 * Information box built in code: the message is centred in a label filling the form, above a
 * single Tamam button docked at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IDUtils
{
    /// <summary>
    /// Tek düğmeli bilgi penceresi: mesaj ve Tamam.
    /// </summary>
    public class FrmTamam : Form
    {
        public FrmTamam(string mesaj)
        {
            var lblMesaj = new Label { Text = mesaj, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Padding = new Padding(10) };
            // DialogResult.OK closes the form when it is shown with ShowDialog.
            var btnTamam = new Button { Text = "Tamam", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 32 };
            Text = "Bilgi";
            ClientSize = new Size(360, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // The label is added before the button. Docking lays out the later-added control
            // first, so the button gets its 32 pixels and the label fills the rest.
            Controls.Add(lblMesaj);
            Controls.Add(btnTamam);
            // Enter and Esc both press Tamam, so every way of dismissing the box returns OK.
            AcceptButton = CancelButton = btnTamam;
        }
    }
}
