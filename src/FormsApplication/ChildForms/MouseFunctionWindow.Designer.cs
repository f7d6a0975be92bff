/*
 * Declares the dialog's controls and builds its layout: a grid of drop-down lists with one row per
 * mouse button or wheel direction and one column for alone, with Shift, or double-click, plus a
 * sensitivity spinner and OK and Cancel buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FormsApplication.ChildForms
{
	public partial class MouseFunctionWindow : Form
	{
		private IContainer components;

		private ComboBox comboLOnly;

		private ComboBox comboROnly;

		private ComboBox comboCOnly;

		private ComboBox comboLShift;

		private ComboBox comboRShift;

		private ComboBox comboCShift;

		private Label labelL;

		private Label labelR;

		private Label labelC;

		private Label labelSingle;

		private Label labelShift;

		private Button buttonOK;

		private Button buttonCancel;

		private ComboBox comboCW;

		private ComboBox comboRW;

		private ComboBox comboLW;

		private Label labelDouble;

		private ComboBox comboWheelUp;

		private ComboBox comboWheelDown;

		private Label labelUpSide;

		private Label labelDownSide;

		private ComboBox comboWheelUpShift;

		private ComboBox comboWheelDownShift;

		private NumericUpDown numWheelSensibility;

		private Label labelWheelSensibility;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every combo uses DropDownList, so only listed actions can be picked, and the spinner is
		/// bounded to 1 through 3.
		/// </summary>
		private void InitializeComponent()
		{
			comboLOnly = new System.Windows.Forms.ComboBox();
			comboROnly = new System.Windows.Forms.ComboBox();
			comboCOnly = new System.Windows.Forms.ComboBox();
			comboLShift = new System.Windows.Forms.ComboBox();
			comboRShift = new System.Windows.Forms.ComboBox();
			comboCShift = new System.Windows.Forms.ComboBox();
			labelL = new System.Windows.Forms.Label();
			labelR = new System.Windows.Forms.Label();
			labelC = new System.Windows.Forms.Label();
			labelSingle = new System.Windows.Forms.Label();
			labelShift = new System.Windows.Forms.Label();
			buttonOK = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			comboCW = new System.Windows.Forms.ComboBox();
			comboRW = new System.Windows.Forms.ComboBox();
			comboLW = new System.Windows.Forms.ComboBox();
			labelDouble = new System.Windows.Forms.Label();
			comboWheelUp = new System.Windows.Forms.ComboBox();
			comboWheelDown = new System.Windows.Forms.ComboBox();
			labelUpSide = new System.Windows.Forms.Label();
			labelDownSide = new System.Windows.Forms.Label();
			comboWheelUpShift = new System.Windows.Forms.ComboBox();
			comboWheelDownShift = new System.Windows.Forms.ComboBox();
			numWheelSensibility = new System.Windows.Forms.NumericUpDown();
			labelWheelSensibility = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(numWheelSensibility)).BeginInit();
			SuspendLayout();
			comboLOnly.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboLOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboLOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboLOnly.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboLOnly.ForeColor = System.Drawing.Color.Silver;
			comboLOnly.FormattingEnabled = true;
			comboLOnly.Location = new System.Drawing.Point(89, 31);
			comboLOnly.Name = "comboLOnly";
			comboLOnly.Size = new System.Drawing.Size(143, 25);
			comboLOnly.TabIndex = 0;
			comboROnly.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboROnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboROnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboROnly.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboROnly.ForeColor = System.Drawing.Color.Silver;
			comboROnly.FormattingEnabled = true;
			comboROnly.Location = new System.Drawing.Point(89, 63);
			comboROnly.Name = "comboROnly";
			comboROnly.Size = new System.Drawing.Size(143, 25);
			comboROnly.TabIndex = 1;
			comboCOnly.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboCOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboCOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboCOnly.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboCOnly.ForeColor = System.Drawing.Color.Silver;
			comboCOnly.FormattingEnabled = true;
			comboCOnly.Location = new System.Drawing.Point(89, 95);
			comboCOnly.Name = "comboCOnly";
			comboCOnly.Size = new System.Drawing.Size(143, 25);
			comboCOnly.TabIndex = 2;
			comboLShift.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboLShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboLShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboLShift.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboLShift.ForeColor = System.Drawing.Color.Silver;
			comboLShift.FormattingEnabled = true;
			comboLShift.Location = new System.Drawing.Point(238, 31);
			comboLShift.Name = "comboLShift";
			comboLShift.Size = new System.Drawing.Size(143, 25);
			comboLShift.TabIndex = 3;
			comboRShift.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboRShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboRShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboRShift.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboRShift.ForeColor = System.Drawing.Color.Silver;
			comboRShift.FormattingEnabled = true;
			comboRShift.Location = new System.Drawing.Point(238, 63);
			comboRShift.Name = "comboRShift";
			comboRShift.Size = new System.Drawing.Size(143, 25);
			comboRShift.TabIndex = 4;
			comboCShift.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboCShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboCShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboCShift.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboCShift.ForeColor = System.Drawing.Color.Silver;
			comboCShift.FormattingEnabled = true;
			comboCShift.Location = new System.Drawing.Point(238, 95);
			comboCShift.Name = "comboCShift";
			comboCShift.Size = new System.Drawing.Size(143, 25);
			comboCShift.TabIndex = 5;
			labelL.AutoSize = true;
			labelL.Location = new System.Drawing.Point(12, 37);
			labelL.Name = "labelL";
			labelL.Size = new System.Drawing.Size(58, 12);
			labelL.TabIndex = 6;
			labelL.Text = "left button";
			labelR.AutoSize = true;
			labelR.Location = new System.Drawing.Point(12, 71);
			labelR.Name = "labelR";
			labelR.Size = new System.Drawing.Size(64, 12);
			labelR.TabIndex = 7;
			labelR.Text = "right button";
			labelC.AutoSize = true;
			labelC.Location = new System.Drawing.Point(12, 103);
			labelC.Name = "labelC";
			labelC.Size = new System.Drawing.Size(73, 12);
			labelC.TabIndex = 8;
			labelC.Text = "center button";
			labelSingle.AutoSize = true;
			labelSingle.Location = new System.Drawing.Point(91, 11);
			labelSingle.Name = "labelSingle";
			labelSingle.Size = new System.Drawing.Size(62, 12);
			labelSingle.TabIndex = 9;
			labelSingle.Text = "button only";
			labelShift.AutoSize = true;
			labelShift.Location = new System.Drawing.Point(240, 9);
			labelShift.Name = "labelShift";
			labelShift.Size = new System.Drawing.Size(74, 12);
			labelShift.TabIndex = 10;
			labelShift.Text = "button + shift";
			buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonOK.Location = new System.Drawing.Point(316, 188);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(104, 28);
			buttonOK.TabIndex = 11;
			buttonOK.Text = "OK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			buttonCancel.Location = new System.Drawing.Point(426, 188);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(104, 28);
			buttonCancel.TabIndex = 12;
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			comboCW.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboCW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboCW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboCW.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboCW.ForeColor = System.Drawing.Color.Silver;
			comboCW.FormattingEnabled = true;
			comboCW.Location = new System.Drawing.Point(387, 95);
			comboCW.Name = "comboCW";
			comboCW.Size = new System.Drawing.Size(143, 25);
			comboCW.TabIndex = 15;
			comboRW.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboRW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboRW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboRW.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboRW.ForeColor = System.Drawing.Color.Silver;
			comboRW.FormattingEnabled = true;
			comboRW.Location = new System.Drawing.Point(387, 63);
			comboRW.Name = "comboRW";
			comboRW.Size = new System.Drawing.Size(143, 25);
			comboRW.TabIndex = 14;
			comboLW.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboLW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboLW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboLW.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboLW.ForeColor = System.Drawing.Color.Silver;
			comboLW.FormattingEnabled = true;
			comboLW.Location = new System.Drawing.Point(387, 31);
			comboLW.Name = "comboLW";
			comboLW.Size = new System.Drawing.Size(143, 25);
			comboLW.TabIndex = 13;
			labelDouble.AutoSize = true;
			labelDouble.Location = new System.Drawing.Point(385, 9);
			labelDouble.Name = "labelDouble";
			labelDouble.Size = new System.Drawing.Size(66, 12);
			labelDouble.TabIndex = 10;
			labelDouble.Text = "double click";
			comboWheelUp.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboWheelUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboWheelUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboWheelUp.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboWheelUp.ForeColor = System.Drawing.Color.Silver;
			comboWheelUp.FormattingEnabled = true;
			comboWheelUp.Location = new System.Drawing.Point(89, 126);
			comboWheelUp.Name = "comboWheelUp";
			comboWheelUp.Size = new System.Drawing.Size(143, 25);
			comboWheelUp.TabIndex = 17;
			comboWheelDown.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboWheelDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboWheelDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboWheelDown.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboWheelDown.ForeColor = System.Drawing.Color.Silver;
			comboWheelDown.FormattingEnabled = true;
			comboWheelDown.Location = new System.Drawing.Point(89, 157);
			comboWheelDown.Name = "comboWheelDown";
			comboWheelDown.Size = new System.Drawing.Size(143, 25);
			comboWheelDown.TabIndex = 18;
			labelUpSide.AutoSize = true;
			labelUpSide.Location = new System.Drawing.Point(12, 134);
			labelUpSide.Name = "labelUpSide";
			labelUpSide.Size = new System.Drawing.Size(38, 12);
			labelUpSide.TabIndex = 19;
			labelUpSide.Text = "upside";
			labelDownSide.AutoSize = true;
			labelDownSide.Location = new System.Drawing.Point(12, 167);
			labelDownSide.Name = "labelDownSide";
			labelDownSide.Size = new System.Drawing.Size(52, 12);
			labelDownSide.TabIndex = 20;
			labelDownSide.Text = "downside";
			comboWheelUpShift.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboWheelUpShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboWheelUpShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboWheelUpShift.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboWheelUpShift.ForeColor = System.Drawing.Color.Silver;
			comboWheelUpShift.FormattingEnabled = true;
			comboWheelUpShift.Location = new System.Drawing.Point(238, 126);
			comboWheelUpShift.Name = "comboWheelUpShift";
			comboWheelUpShift.Size = new System.Drawing.Size(143, 25);
			comboWheelUpShift.TabIndex = 21;
			comboWheelDownShift.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			comboWheelDownShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboWheelDownShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			comboWheelDownShift.Font = new System.Drawing.Font("Meiryo UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			comboWheelDownShift.ForeColor = System.Drawing.Color.Silver;
			comboWheelDownShift.FormattingEnabled = true;
			comboWheelDownShift.Location = new System.Drawing.Point(238, 157);
			comboWheelDownShift.Name = "comboWheelDownShift";
			comboWheelDownShift.Size = new System.Drawing.Size(143, 25);
			comboWheelDownShift.TabIndex = 22;
			numWheelSensibility.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			numWheelSensibility.Font = new System.Drawing.Font("Meiryo UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			numWheelSensibility.ForeColor = System.Drawing.Color.Silver;
			numWheelSensibility.Location = new System.Drawing.Point(407, 157);
			numWheelSensibility.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
			numWheelSensibility.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numWheelSensibility.Name = "numWheelSensibility";
			numWheelSensibility.Size = new System.Drawing.Size(88, 23);
			numWheelSensibility.TabIndex = 23;
			numWheelSensibility.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			numWheelSensibility.Value = new decimal(new int[] { 1, 0, 0, 0 });
			labelWheelSensibility.AutoSize = true;
			labelWheelSensibility.Font = new System.Drawing.Font("Meiryo UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			labelWheelSensibility.Location = new System.Drawing.Point(387, 132);
			labelWheelSensibility.Name = "labelWheelSensibility";
			labelWheelSensibility.Size = new System.Drawing.Size(102, 15);
			labelWheelSensibility.TabIndex = 24;
			labelWheelSensibility.Text = "wheel sensibility";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			ClientSize = new System.Drawing.Size(546, 225);
			Controls.Add(labelWheelSensibility);
			Controls.Add(numWheelSensibility);
			Controls.Add(comboWheelDownShift);
			Controls.Add(comboWheelUpShift);
			Controls.Add(labelDownSide);
			Controls.Add(labelUpSide);
			Controls.Add(comboWheelDown);
			Controls.Add(comboWheelUp);
			Controls.Add(comboCW);
			Controls.Add(comboRW);
			Controls.Add(comboLW);
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			Controls.Add(labelDouble);
			Controls.Add(labelShift);
			Controls.Add(labelSingle);
			Controls.Add(labelC);
			Controls.Add(labelR);
			Controls.Add(labelL);
			Controls.Add(comboCShift);
			Controls.Add(comboRShift);
			Controls.Add(comboLShift);
			Controls.Add(comboCOnly);
			Controls.Add(comboROnly);
			Controls.Add(comboLOnly);
			ForeColor = System.Drawing.Color.Silver;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MouseFunctionWindow";
			ShowIcon = false;
			Text = "MouseFunctionWindow";
			((System.ComponentModel.ISupportInitialize)(numWheelSensibility)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
