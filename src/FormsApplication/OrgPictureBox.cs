/*
 * Paints, under its own image, the images of sibling PictureBoxes that lie behind it and overlap
 * it, so its transparent parts show those images instead of only the parent's background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FormsApplication
{
    /// <summary>
    /// OSDボタン用の PictureBox。透過部分には親の背景ではなく、後ろにある画像（兄弟の PictureBox）を描く。
    /// </summary>
    public class OrgPictureBox : PictureBox
    {
        public OrgPictureBox()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Parent == null) return;
            // 後ろ（Z順で後）の兄弟から順に重ねる
            for (int i = Parent.Controls.Count - 1; i > Parent.Controls.GetChildIndex(this); i--)
            {
                // Only images shown at natural size are copied, offset by the sibling's position:
                // a sibling at (100, 50) behind this box at (120, 60) is drawn at (-20, -10).
                if (Parent.Controls[i] is PictureBox pb && pb.Visible && pb.Image != null && pb.Bounds.IntersectsWith(Bounds)
                    && pb.SizeMode != PictureBoxSizeMode.Zoom && pb.SizeMode != PictureBoxSizeMode.StretchImage)
                {
                    e.Graphics.DrawImage(pb.Image, pb.Left - Left, pb.Top - Top, pb.Image.Width, pb.Image.Height);
                }
            }
        }
    }
}
