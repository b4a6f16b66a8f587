namespace XENAX_Ethernet_Installer
{
    partial class Configure_Ethernet_Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gBoxNetSpeed = new System.Windows.Forms.GroupBox();
            this.radioButtonSlow = new System.Windows.Forms.RadioButton();
            this.radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonFast = new System.Windows.Forms.RadioButton();
            this.gBoxIPRange = new System.Windows.Forms.GroupBox();
            this.checkBoxUseIPRange = new System.Windows.Forms.CheckBox();
            this.labelLowerBoundary = new System.Windows.Forms.Label();
            this.textBoxLowerBoundary = new System.Windows.Forms.TextBox();
            this.labelUpperBoundary = new System.Windows.Forms.Label();
            this.textBoxUpperBoundary = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.gBoxNetSpeed.SuspendLayout();
            this.gBoxIPRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBoxNetSpeed
            // 
            this.gBoxNetSpeed.Controls.Add(this.radioButtonSlow);
            this.gBoxNetSpeed.Controls.Add(this.radioButtonDefault);
            this.gBoxNetSpeed.Controls.Add(this.radioButtonFast);
            this.gBoxNetSpeed.ForeColor = System.Drawing.Color.Orange;
            this.gBoxNetSpeed.Location = new System.Drawing.Point(12, 12);
            this.gBoxNetSpeed.Name = "gBoxNetSpeed";
            this.gBoxNetSpeed.Size = new System.Drawing.Size(260, 46);
            this.gBoxNetSpeed.TabIndex = 0;
            this.gBoxNetSpeed.TabStop = false;
            this.gBoxNetSpeed.Text = "Network speed";
            // 
            // radioButtonSlow
            // 
            this.radioButtonSlow.AutoSize = true;
            this.radioButtonSlow.Location = new System.Drawing.Point(6, 19);
            this.radioButtonSlow.Name = "radioButtonSlow";
            this.radioButtonSlow.Size = new System.Drawing.Size(47, 17);
            this.radioButtonSlow.TabIndex = 0;
            this.radioButtonSlow.Text = "slow";
            // 
            // radioButtonDefault
            // 
            this.radioButtonDefault.AutoSize = true;
            this.radioButtonDefault.Location = new System.Drawing.Point(87, 19);
            this.radioButtonDefault.Name = "radioButtonDefault";
            this.radioButtonDefault.Size = new System.Drawing.Size(58, 17);
            this.radioButtonDefault.TabIndex = 1;
            this.radioButtonDefault.Text = "default";
            // 
            // radioButtonFast
            // 
            this.radioButtonFast.AutoSize = true;
            this.radioButtonFast.Location = new System.Drawing.Point(179, 19);
            this.radioButtonFast.Name = "radioButtonFast";
            this.radioButtonFast.Size = new System.Drawing.Size(44, 17);
            this.radioButtonFast.TabIndex = 2;
            this.radioButtonFast.Text = "fast";
            // 
            // gBoxIPRange
            // 
            this.gBoxIPRange.Controls.Add(this.checkBoxUseIPRange);
            this.gBoxIPRange.Controls.Add(this.labelLowerBoundary);
            this.gBoxIPRange.Controls.Add(this.textBoxLowerBoundary);
            this.gBoxIPRange.Controls.Add(this.labelUpperBoundary);
            this.gBoxIPRange.Controls.Add(this.textBoxUpperBoundary);
            this.gBoxIPRange.ForeColor = System.Drawing.Color.Orange;
            this.gBoxIPRange.Location = new System.Drawing.Point(12, 64);
            this.gBoxIPRange.Name = "gBoxIPRange";
            this.gBoxIPRange.Size = new System.Drawing.Size(260, 96);
            this.gBoxIPRange.TabIndex = 1;
            this.gBoxIPRange.TabStop = false;
            this.gBoxIPRange.Text = "IP range";
            // 
            // checkBoxUseIPRange
            // 
            this.checkBoxUseIPRange.AutoSize = true;
            this.checkBoxUseIPRange.Location = new System.Drawing.Point(6, 19);
            this.checkBoxUseIPRange.Name = "checkBoxUseIPRange";
            this.checkBoxUseIPRange.Size = new System.Drawing.Size(88, 17);
            this.checkBoxUseIPRange.TabIndex = 0;
            this.checkBoxUseIPRange.Text = "Use IP range";
            // 
            // labelLowerBoundary
            // 
            this.labelLowerBoundary.AutoSize = true;
            this.labelLowerBoundary.Location = new System.Drawing.Point(6, 45);
            this.labelLowerBoundary.Name = "labelLowerBoundary";
            this.labelLowerBoundary.Size = new System.Drawing.Size(84, 13);
            this.labelLowerBoundary.TabIndex = 1;
            this.labelLowerBoundary.Text = "Lower boundary";
            // 
            // textBoxLowerBoundary
            // 
            this.textBoxLowerBoundary.Location = new System.Drawing.Point(110, 42);
            this.textBoxLowerBoundary.Name = "textBoxLowerBoundary";
            this.textBoxLowerBoundary.Size = new System.Drawing.Size(140, 20);
            this.textBoxLowerBoundary.TabIndex = 2;
            // 
            // labelUpperBoundary
            // 
            this.labelUpperBoundary.AutoSize = true;
            this.labelUpperBoundary.Location = new System.Drawing.Point(6, 71);
            this.labelUpperBoundary.Name = "labelUpperBoundary";
            this.labelUpperBoundary.Size = new System.Drawing.Size(84, 13);
            this.labelUpperBoundary.TabIndex = 3;
            this.labelUpperBoundary.Text = "Upper boundary";
            // 
            // textBoxUpperBoundary
            // 
            this.textBoxUpperBoundary.Location = new System.Drawing.Point(110, 68);
            this.textBoxUpperBoundary.Name = "textBoxUpperBoundary";
            this.textBoxUpperBoundary.Size = new System.Drawing.Size(140, 20);
            this.textBoxUpperBoundary.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.ForeColor = System.Drawing.Color.Black;
            this.buttonOK.Location = new System.Drawing.Point(116, 166);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Location = new System.Drawing.Point(197, 166);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // Configure_Ethernet_Installer
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 201);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gBoxIPRange);
            this.Controls.Add(this.gBoxNetSpeed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Configure_Ethernet_Installer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure";
            this.gBoxNetSpeed.ResumeLayout(false);
            this.gBoxNetSpeed.PerformLayout();
            this.gBoxIPRange.ResumeLayout(false);
            this.gBoxIPRange.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gBoxNetSpeed;
        private System.Windows.Forms.RadioButton radioButtonSlow;
        private System.Windows.Forms.RadioButton radioButtonDefault;
        private System.Windows.Forms.RadioButton radioButtonFast;
        private System.Windows.Forms.GroupBox gBoxIPRange;
        private System.Windows.Forms.CheckBox checkBoxUseIPRange;
        private System.Windows.Forms.Label labelLowerBoundary;
        private System.Windows.Forms.TextBox textBoxLowerBoundary;
        private System.Windows.Forms.Label labelUpperBoundary;
        private System.Windows.Forms.TextBox textBoxUpperBoundary;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
