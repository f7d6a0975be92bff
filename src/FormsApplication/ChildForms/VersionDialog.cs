/*
 * Shows the program's name and version (the main form's VERSION) with an OK button.
 */
using System.Drawing;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class VersionDialog : Form
    {
        public VersionDialog()
        {
            Text = Resources.MENU_VERSION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);

            // With no MainForm instance the null-conditional yields null, which concatenates as
            // empty, so the label then shows only the name and two spaces.
            var label = new Label
            {
                Text = Resources.APP_NAME + "  " + MainForm.Instance?.VERSION,
                TextAlign = ContentAlignment.MiddleCenter,
                Bounds = new Rectangle(10, 15, 300, 40),
            };
            var ok = new Button
            {
                Text = Resources.STR_BUTTON_OK,
                DialogResult = DialogResult.OK,
                Bounds = new Rectangle(120, 70, 80, 28),
            };
            Controls.Add(label);
            Controls.Add(ok);
            // The same button is both accept and cancel, so Enter and Escape both close the dialog
            // with OK.
            AcceptButton = CancelButton = ok;
        }
    }
}
