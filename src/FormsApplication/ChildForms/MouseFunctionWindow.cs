/*
 * Loads the main form's current mouse settings into the dialog and returns the user's choices
 * through two properties. The constructor localises the controls and relabels the four wheel
 * actions. It binds each combo to a table of action IDs and names, then selects the current action
 * by array position. OK copies the thirteen selections and the sensitivity into the properties and
 * closes with an OK result. Cancel closes without touching them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ImgViewer_Root;

namespace FormsApplication.ChildForms
{
    public partial class MouseFunctionWindow : Form
    {
        public MouseFunctionWindow()
        {
            InitializeComponent();

            var mouseButtonFunctions = MainForm.MouseButtonFunctions;
            var functionStrings = MouseFunctionStrings;

            // These are gathered so their fonts can be replaced with the form font after the
            // combos are filled.
            var labels = new Label[]
            {
                this.labelL, this.labelR, this.labelC, this.labelSingle, this.labelShift,
                this.labelDouble, this.labelUpSide, this.labelDownSide, this.labelWheelSensibility
            };

            // Position i here is read from and written back to slot i of the function array: left,
            // right and center each as alone, Shift and double-click, then wheel up, down, up with
            // Shift and down with Shift. ButtonOK_Click uses the same order.
            var combos = new ComboBox[]
            {
                comboLOnly, comboLShift, comboLW, comboROnly, comboRShift, comboRW,
                comboCOnly, comboCShift, comboCW, comboWheelUp, comboWheelDown, comboWheelUpShift, comboWheelDownShift
            };

            SetSettingsDelegate.SetCulture(CultureInfo, this.Controls, this.Text);

            var wheelUp = Strings.GetWord($"{SettingsMain.MouseButtonFunction.WheelUp}", CultureInfo);
            var wheelDown = Strings.GetWord($"{SettingsMain.MouseButtonFunction.WheelDown}", CultureInfo);
            var wheelUpShift = Strings.GetWord($"{SettingsMain.MouseButtonFunction.WheelUpShift}", CultureInfo);
            var wheelDownShift = Strings.GetWord($"{SettingsMain.MouseButtonFunction.WheelDownShift}", CultureInfo);

            // A wheel entry is relabelled only when a translation exists, so an empty result keeps
            // the existing text; a translation "Zoom" would become "↑ Zoom".
            if (wheelUp != string.Empty) functionStrings[(int)SettingsMain.MouseButtonFunction.WheelUp] = $"↑ {wheelUp}";
            if (wheelDown != string.Empty) functionStrings[(int)SettingsMain.MouseButtonFunction.WheelDown] = $"↓ {wheelDown}";
            if (wheelUpShift != string.Empty) functionStrings[(int)SettingsMain.MouseButtonFunction.WheelUpShift] = $"Shift + ↑ {wheelUpShift}";
            if (wheelDownShift != string.Empty) functionStrings[(int)SettingsMain.MouseButtonFunction.WheelDownShift] = $"Shift + ↓ {wheelDownShift}";

            for (int to = 0; to < combos.Length; to++)
            {
                comboSet(combos[to], mouseButtonFunctions[to], functionStrings, to);
            }

            Array.ForEach(labels, c => c.Font = this.Font);
            Array.ForEach(combos, c => c.Font = this.Font);
            buttonOK.Font = this.Font;
            buttonCancel.Font = this.Font;

            // The stored sensitivity is a multiple of 120 and is shown as a step count, so 240
            // shows as 2. Value must fall within 1 to 3, or the setter throws.
            numWheelSensibility.Value = ((decimal)MainForm.WheelSensibility) / 120;

            // Rows are added only for non-empty names, and ID keeps the original index, so names
            // ["A", "", "C"] give rows (0, A) and (2, C).
            void comboSet(ComboBox cb, SettingsMain.MouseButtonFunction mf, string[] strings, int targetIndex)
            {
                var dt = new DataTable();
                dt.Columns.Add("ID", typeof(SettingsMain.MouseButtonFunction));
                dt.Columns.Add("Func", typeof(string));

                for (int i = 0; i < strings.Length; i++)
                {
                    if (strings[i] != string.Empty)
                    {
                        var dr = dt.NewRow();
                        dr["ID"] = (SettingsMain.MouseButtonFunction)i;
                        dr["Func"] = strings[i];

                        dt.Rows.Add(dr);
                    }
                }

                cb.DataSource = dt;
                cb.DisplayMember = "Func";
                cb.ValueMember = "ID";
                mf = mouseButtonFunctions[targetIndex];
                cb.SelectedValue = mf;
            }
        }


        /// <summary>
        /// ButtonOK_Click writes into this array in place, so the caller must assign one with at
        /// least 13 entries first.
        /// </summary>
        public SettingsMain.MouseButtonFunction[] MouseButtonFunctions { get; set; }
        public int WheelSensibility { get; set; }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // SelectedValue comes from the ID column, so the cast yields the enum value directly.
            MouseButtonFunctions[0] = (SettingsMain.MouseButtonFunction)comboLOnly.SelectedValue;
            MouseButtonFunctions[1] = (SettingsMain.MouseButtonFunction)comboLShift.SelectedValue;
            MouseButtonFunctions[2] = (SettingsMain.MouseButtonFunction)comboLW.SelectedValue;
            MouseButtonFunctions[3] = (SettingsMain.MouseButtonFunction)comboROnly.SelectedValue;
            MouseButtonFunctions[4] = (SettingsMain.MouseButtonFunction)comboRShift.SelectedValue;
            MouseButtonFunctions[5] = (SettingsMain.MouseButtonFunction)comboRW.SelectedValue;
            MouseButtonFunctions[6] = (SettingsMain.MouseButtonFunction)comboCOnly.SelectedValue;
            MouseButtonFunctions[7] = (SettingsMain.MouseButtonFunction)comboCShift.SelectedValue;
            MouseButtonFunctions[8] = (SettingsMain.MouseButtonFunction)comboCW.SelectedValue;
            MouseButtonFunctions[9] = (SettingsMain.MouseButtonFunction)comboWheelUp.SelectedValue;
            MouseButtonFunctions[10] = (SettingsMain.MouseButtonFunction)comboWheelDown.SelectedValue;
            MouseButtonFunctions[11] = (SettingsMain.MouseButtonFunction)comboWheelUpShift.SelectedValue;
            MouseButtonFunctions[12] = (SettingsMain.MouseButtonFunction)comboWheelDownShift.SelectedValue;
            // Converts the step count back to the stored unit, so 3 becomes 360.
            WheelSensibility = ((int)numWheelSensibility.Value) * 120;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
