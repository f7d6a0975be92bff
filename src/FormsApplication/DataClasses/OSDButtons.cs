/*
 * Holds the PictureBoxes of a set of on-screen buttons in its own array, together with a
 * zero-filled row of two relative-position values for each button.
 */
using System.Windows.Forms;

namespace FormsApplication.DataClasses
{
    public class OSDButtons
    {
        readonly int buttonNumber;

        public OSDButtons(PictureBox[] picts)
        {
            Pictures = new PictureBox[picts.Length];
            for (int i = 0; i < picts.Length; i++)
            {
                Pictures[i] = picts[i];
            }
            buttonNumber = picts.Length;

            // Row i belongs to Pictures[i], and both columns start at 0.
            RelativePositions = new double[buttonNumber, 2];
        }

        /// <summary>
        /// 表示ボタンの相対位置。
        /// </summary>
        public double[,] RelativePositions { get; set; }

        public PictureBox[] Pictures { get; set; }
    }
}
