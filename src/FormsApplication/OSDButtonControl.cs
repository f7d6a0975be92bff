/*
 * Tool window that edits the on-screen buttons in the image panel. While it is open, MainForm's
 * OsdButtonClick_Disabled flag is set, the shared timer is stopped on every Tick and all
 * OrgPictureBox buttons in the panel are shown; OnFormClosed undoes each of these. One button at a
 * time is the target, framed with a border. SetOSDButton and SetPositionAndSize copy its state
 * into the number boxes and radio buttons, and edits there flow back through ApplyPositionAndSize
 * and ApplyAnchor. The updating flag keeps the two directions from triggering each other.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FormsApplication
{
    /// <summary>
    /// OSDボタンの配置を編集するツールウィンドウ。開いている間はボタンのクリックを止め（ドラッグで移動）、
    /// 選んだボタンの位置・サイズ・アンカー（右端・下端に合わせて動くか）を表示・設定する。
    /// </summary>
    public class OSDButtonControl : Form
    {
        private readonly Timer osdTimer;
        private readonly Panel panel;
        private readonly NumericUpDown numX = new NumericUpDown(), numY = new NumericUpDown(), numSize = new NumericUpDown();
        private readonly RadioButton radioLeft = new RadioButton(), radioRight = new RadioButton(), radioTop = new RadioButton(), radioBottom = new RadioButton();
        /// <summary>
        /// Kept in a field so OnFormClosed can remove this very delegate from the timer; a new
        /// lambda written there would not unsubscribe it.
        /// </summary>
        private readonly EventHandler keepShown;
        private PictureBox target;
        /// <summary>
        /// Set while the form writes into its own controls, so the ValueChanged and CheckedChanged
        /// handlers fired by that write leave the target alone.
        /// </summary>
        private bool updating;

        public OSDButtonControl(PictureBox first, Timer osdTimer, Panel panel)
        {
            this.osdTimer = osdTimer;
            this.panel = panel;
            Text = Properties.Resources.MENU_OSDBUTTON_MOVE;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 250);

            var howto = new Label { Text = Properties.Resources.STR_HOWTO_MOVE_OSD + "\n" + Properties.Resources.STR_HOWTO_DRAG_OSD, Bounds = new Rectangle(8, 8, 284, 56) };
            var keep = new GroupBox { Text = Properties.Resources.STR_KEEP_RELATIVE, Bounds = new Rectangle(8, 100, 284, 100) };
            var close = new Button { Text = Properties.Resources.STR_BUTTON_CLOSE, Bounds = new Rectangle(200, 212, 92, 28) };
            close.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { howto, keep, close,
                new Label { Text = "X", Bounds = new Rectangle(8, 72, 16, 20) }, numX, new Label { Text = "Y", Bounds = new Rectangle(90, 72, 16, 20) }, numY,
                new Label { Text = Properties.Resources.STR_SIZE, Bounds = new Rectangle(172, 72, 48, 20) }, numSize });
            numX.Bounds = new Rectangle(26, 70, 60, 20);
            numY.Bounds = new Rectangle(108, 70, 60, 20);
            numSize.Bounds = new Rectangle(222, 70, 60, 20);
            numX.Maximum = numY.Maximum = 10000;
            // The button is square, so one box holds both its width and its height, from 8 to 512.
            numSize.Minimum = 8;
            numSize.Maximum = 512;
            // 水平：左端に固定／右端に合わせて移動、垂直：上端に固定／下端に合わせて移動
            var rows = new[] { (Properties.Resources.STR_HORIZONTAL, radioLeft, radioRight), (Properties.Resources.STR_VERTICAL, radioTop, radioBottom) };
            // Each pair gets its own Panel because radio buttons in one container exclude each
            // other; separate panels let one horizontal and one vertical choice be checked at the
            // same time. Row 0 sits at y 20 and row 1 at y 56 inside the group box.
            for (int i = 0; i < rows.Length; i++)
            {
                var panelRow = new Panel { Bounds = new Rectangle(6, 20 + i * 36, 272, 32) };
                panelRow.Controls.AddRange(new Control[] { new Label { Text = rows[i].Item1, Bounds = new Rectangle(0, 6, 70, 20) }, rows[i].Item2, rows[i].Item3 });
                rows[i].Item2.Text = Properties.Resources.STR_POSITION_FIX;
                rows[i].Item3.Text = Properties.Resources.STR_POSITION_MOVE;
                rows[i].Item2.Bounds = new Rectangle(72, 4, 96, 24);
                rows[i].Item3.Bounds = new Rectangle(170, 4, 100, 24);
                keep.Controls.Add(panelRow);
            }

            foreach (var n in new[] { numX, numY, numSize }) n.ValueChanged += (s, e) => ApplyPositionAndSize();
            foreach (var r in new[] { radioLeft, radioRight, radioTop, radioBottom }) r.CheckedChanged += (s, e) => ApplyAnchor();

            // 編集中はボタンを全部表示し、隠すタイマーを止めたままにする
            MainForm.Instance.EventFlags.OsdButtonClick_Disabled = true;
            keepShown = (s, e) => { osdTimer.Stop(); ShowButtons(true); };
            osdTimer.Tick += keepShown;
            // Run once now so the buttons appear and the timer stops without waiting for a Tick;
            // the handler stays attached, so a timer restarted during editing is stopped again.
            keepShown(null, null);
            SetOSDButton(first).SetAnchorStyles(first);
        }

        private void ShowButtons(bool show)
        {
            foreach (var pb in panel.Controls.OfType<OrgPictureBox>()) pb.Visible = show;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            osdTimer.Tick -= keepShown;
            if (target != null) target.BorderStyle = BorderStyle.None;
            MainForm.Instance.EventFlags.OsdButtonClick_Disabled = false;
            // Visibility returns to the SHOW_OSDBUTTON setting, not to whatever it was before the
            // window opened.
            ShowButtons(MainForm.Instance.Setting.SHOW_OSDBUTTON);
            osdTimer.Start();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// 編集対象のボタンを選び、その位置とサイズを表示する
        /// </summary>
        public OSDButtonControl SetOSDButton(PictureBox pb)
        {
            if (target != null) target.BorderStyle = BorderStyle.None;
            target = pb;
            target.BorderStyle = BorderStyle.FixedSingle;
            // Must come after target is assigned, since SetPositionAndSize reads target.Width.
            SetPositionAndSize(pb.Location);
            return this;
        }

        /// <summary>
        /// ボタンのアンカーを表示する
        /// </summary>
        public void SetAnchorStyles(PictureBox pb)
        {
            updating = true;
            // Each inner assignment's result feeds its partner: an anchor of Top|Right leaves
            // radioRight and radioTop checked.
            radioRight.Checked = !(radioLeft.Checked = (pb.Anchor & AnchorStyles.Right) == 0);
            radioBottom.Checked = !(radioTop.Checked = (pb.Anchor & AnchorStyles.Bottom) == 0);
            updating = false;
        }

        /// <summary>
        /// 移動中のボタンの位置とサイズを表示する
        /// </summary>
        public void SetPositionAndSize(Point location)
        {
            updating = true;
            // NumericUpDown rejects values outside its range, so each value is clamped first: a
            // location of (-5, 12000) shows as 0 and 10000, and a width of 4 shows as 8.
            numX.Value = Math.Min(numX.Maximum, Math.Max(0, location.X));
            numY.Value = Math.Min(numY.Maximum, Math.Max(0, location.Y));
            numSize.Value = Math.Min(numSize.Maximum, Math.Max(numSize.Minimum, target.Width));
            updating = false;
        }

        private void ApplyPositionAndSize()
        {
            if (updating || target == null) return;
            updating = true;
            // Width and height both come from numSize, so the button always ends up square.
            target.Bounds = new Rectangle((int)numX.Value, (int)numY.Value, (int)numSize.Value, (int)numSize.Value);
            updating = false;
        }

        private void ApplyAnchor()
        {
            if (updating || target == null) return;
            // Exactly one horizontal and one vertical edge is set, e.g. Right|Bottom, which keeps
            // the button's distance to the panel's lower right corner when the panel resizes.
            target.Anchor = (radioRight.Checked ? AnchorStyles.Right : AnchorStyles.Left) | (radioBottom.Checked ? AnchorStyles.Bottom : AnchorStyles.Top);
        }
    }
}
