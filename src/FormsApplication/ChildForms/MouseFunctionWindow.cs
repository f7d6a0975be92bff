/*
 * Loads the caller's mouse settings into the dialog and returns the user's choices
 * through two properties. The constructor localises the controls. It binds each combo to a table of action IDs and names, then selects the current action
 * by array position. OK copies the thirteen selections and the sensitivity into the properties and
 * closes with an OK result. Cancel closes without touching them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FormsApplication.ChildForms
{
    public partial class MouseFunctionWindow : Form
    {
        public MouseFunctionWindow(SettingsMain.MouseButtonFunction[] mouseButtonFunctions, int wheelSensibility)
        {
            InitializeComponent();

            MouseButtonFunctions = (SettingsMain.MouseButtonFunction[])mouseButtonFunctions.Clone();
            // One name per MouseButtonFunction up to ZOOM_OUT; the wheel values have none, so they get no row.
            var functionStrings = new[] { Properties.Resources.CMD_NONE, Properties.Resources.MENU_CONTEXT, Properties.Resources.MENU_REGION_SELECT,
                Properties.Resources.MENU_MOUSEGESTURE, Properties.Resources.MENU_SCROLL_BIG_IMAGE, Properties.Resources.CMD_NEXT_FILE, Properties.Resources.CMD_PREV_FILE,
                Properties.Resources.CMD_NEXT_DIR, Properties.Resources.CMD_PREV_DIR, Properties.Resources.CMD_FULLSCREEN, Properties.Resources.CMD_ZOOM_IN, Properties.Resources.CMD_ZOOM_OUT };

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

            Text = Properties.Resources.MENU_MOUSE_FUNCTION;
            var labelTexts = new[] { Properties.Resources.STR_L_MOUSE, Properties.Resources.STR_R_MOUSE, Properties.Resources.STR_C_MOUSE, Properties.Resources.STR_MOUSESINGLE,
                Properties.Resources.STR_MOUSESHIFT, Properties.Resources.STR_DOUBLE_CLICK, Properties.Resources.STR_WHEEL_UPSIDE, Properties.Resources.STR_WHEEL_DOWNSIDE, Properties.Resources.STR_WHEEL_SENSIBILITY };
            for (int i = 0; i < labels.Length; i++) labels[i].Text = labelTexts[i];
            buttonOK.Text = Properties.Resources.STR_BUTTON_OK;
            buttonCancel.Text = Properties.Resources.STR_BUTTON_CANCEL;

            for (int i = 0; i < combos.Length; i++)
            {
                comboSet(combos[i], mouseButtonFunctions[i], functionStrings, i);
            }

            Array.ForEach(labels, c => c.Font = this.Font);
            Array.ForEach(combos, c => c.Font = this.Font);
            buttonOK.Font = this.Font;
            buttonCancel.Font = this.Font;

            // The stored sensitivity is a multiple of 120 and is shown as a step count, so 240
            // shows as 2. Value must fall within 1 to 3, or the setter throws.
            numWheelSensibility.Value = ((decimal)wheelSensibility) / 120;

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
                cb.SelectedValue = (int)mf; // the ID column holds the enum as its underlying int
            }
        }


        /// <summary>
        /// A copy of the caller's array; ButtonOK_Click writes the choices into it in place.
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
