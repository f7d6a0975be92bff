/*
 * Slide show dialog: asks for the interval in seconds. Start closes it with StartSlideShow set and
 * the interval in milliseconds in Value; Cancel or closing leaves StartSlideShow false.
 */
using System;
using System.Windows.Forms;
using FormsApplication.Properties;

namespace FormsApplication.ChildForms
{
    public class SlideShowDialog : Form
    {
        /// <summary>
        /// The interval in whole seconds, from 1 to 3600.
        /// </summary>
        private readonly NumericUpDown numericSecond = new NumericUpDown { Minimum = 1, Maximum = 3600, Width = 70 };

        public bool StartSlideShow { get; private set; }

        // 切り替え間隔 (ミリ秒)
        public int Value => (int)numericSecond.Value * 1000;

        public SlideShowDialog(int interval)
        {
            Text = Resources.CMD_SLIDESHOW;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The millisecond interval becomes whole seconds by integer division, then is clamped,
            // because setting Value outside Minimum..Maximum throws. Examples: 500 ms gives 0,
            // raised to 1 s; 5,000,000 ms gives 5000, lowered to 3600 s.
            numericSecond.Value = Math.Max(numericSecond.Minimum, Math.Min(numericSecond.Maximum, interval / 1000));

            var buttonStart = new Button { Text = Resources.STR_BUTTON_START, AutoSize = true, DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = Resources.STR_BUTTON_CANCEL, AutoSize = true, DialogResult = DialogResult.Cancel };
            // Click runs before the button's DialogResult closes the form. Enter also goes through
            // this Click via AcceptButton, so StartSlideShow is true exactly when Start is used.
            buttonStart.Click += (s, e) => StartSlideShow = true;

            var panel = new FlowLayoutPanel { AutoSize = true, Padding = new Padding(8), WrapContents = false };
            panel.Controls.AddRange(new Control[] { numericSecond,
                new Label { Text = Resources.STR_SECOND, AutoSize = true, Anchor = AnchorStyles.Left }, buttonStart, buttonCancel });
            Controls.Add(panel);
            AcceptButton = buttonStart;
            CancelButton = buttonCancel;
        }
    }
}
