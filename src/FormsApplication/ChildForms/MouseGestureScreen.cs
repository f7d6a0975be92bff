/*
 * Records one mouse gesture. Pressing a button starts a fresh trail and gesture, and moving with a
 * button held feeds screen points to MouseGesture while redrawing the trail. Releasing after at
 * least one recorded step sets Result and DialogResult to OK, which closes a modal form. Result
 * starts as Cancel and is changed only on release, so Esc or closing the window leaves it Cancel.
 * The trail is kept in client coordinates for drawing, while MouseGesture receives screen
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FormsApplication.ChildForms
{
    /// <summary>
    /// マウスジェスチャーを1つ描いてもらう画面。ボタンを押したまま描いて離すと OK、Esc で取り消し。
    /// </summary>
    public class MouseGestureScreen : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Top, Height = 60, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter };
        private readonly List<Point> trail = new List<Point>();

        public MouseGestureScreen()
        {
            Text = Properties.Resources.MENU_MOUSEGESTURE;
            label.Text = Properties.Resources.MSG_HOWTO_SETUP_MOUSE_GESTURE;
            BackColor = Color.FromArgb(32, 32, 32);
            ClientSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            DoubleBuffered = true;
            Controls.Add(label);
        }

        public DialogResult Result { get; private set; } = DialogResult.Cancel;

        public MouseGesture MouseGesture { get; } = new MouseGesture();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            trail.Clear();
            trail.Add(e.Location);
            MouseGesture.Start();
            MouseGesture.Moving(PointToScreen(e.Location));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Moves with no button held, or before any press on this form, are ignored.
            if (e.Button == MouseButtons.None || trail.Count == 0) return;
            trail.Add(e.Location);
            MouseGesture.Moving(PointToScreen(e.Location));
            label.Text = MouseGesture.ToString();
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A press and release with nothing recorded keeps the window open so the gesture can
            // be drawn again.
            if (MouseGesture.Value.Count == 0) return;
            Result = DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (trail.Count > 1)
                using (var pen = new Pen(Color.Orange, 3)) e.Graphics.DrawLines(pen, trail.ToArray());
        }
    }
}
