namespace XENAX_Ethernet_Installer
{
    partial class XENAX_Update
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XENAX_Update));
            this.gBoxUpdateSelection = new System.Windows.Forms.GroupBox();
            this.textBoxSIGFW = new System.Windows.Forms.TextBox();
            this.buttonSIGFW = new System.Windows.Forms.Button();
            this.checkBoxFirmware = new CheckBoxPELVELIA();
            this.checkBoxWebMotion = new CheckBoxPELVELIA();
            this.checkBoxUpdateGUI = new CheckBoxPELVELIA();
            this.checkBoxBusModule = new CheckBoxPELVELIA();
            this.checkBoxApplication = new CheckBoxPELVELIA();
            this.checkBoxSMUFW = new CheckBoxPELVELIA();
            this.buttonSMUFW = new System.Windows.Forms.Button();
            this.buttonBusModule = new System.Windows.Forms.Button();
            this.buttonApplication = new System.Windows.Forms.Button();
            this.buttonUpdateGUI = new System.Windows.Forms.Button();
            this.buttonWebMotion = new System.Windows.Forms.Button();
            this.buttonFirmware = new System.Windows.Forms.Button();
            this.textBoxUpdateGUI = new System.Windows.Forms.TextBox();
            this.textBoxApplication = new System.Windows.Forms.TextBox();
            this.textBoxBusModule = new System.Windows.Forms.TextBox();
            this.textBoxSMUFW = new System.Windows.Forms.TextBox();
            this.textBoxWebMotion = new System.Windows.Forms.TextBox();
            this.textBoxFirmware = new System.Windows.Forms.TextBox();
            this.checkBoxSIGFW = new CheckBoxPELVELIA();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.labelAppWarning = new System.Windows.Forms.Label();
            this.gBoxUpdateSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBoxUpdateSelection
            // 
            this.gBoxUpdateSelection.Controls.Add(this.textBoxSIGFW);
            this.gBoxUpdateSelection.Controls.Add(this.buttonSIGFW);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxFirmware);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxWebMotion);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxUpdateGUI);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxBusModule);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxApplication);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxSMUFW);
            this.gBoxUpdateSelection.Controls.Add(this.buttonSMUFW);
            this.gBoxUpdateSelection.Controls.Add(this.buttonBusModule);
            this.gBoxUpdateSelection.Controls.Add(this.buttonApplication);
            this.gBoxUpdateSelection.Controls.Add(this.buttonUpdateGUI);
            this.gBoxUpdateSelection.Controls.Add(this.buttonWebMotion);
            this.gBoxUpdateSelection.Controls.Add(this.buttonFirmware);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxUpdateGUI);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxApplication);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxBusModule);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxSMUFW);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxWebMotion);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxFirmware);
            this.gBoxUpdateSelection.Controls.Add(this.checkBoxSIGFW);
            this.gBoxUpdateSelection.ForeColor = System.Drawing.Color.Orange;
            this.gBoxUpdateSelection.Location = new System.Drawing.Point(12, 12);
            this.gBoxUpdateSelection.Name = "gBoxUpdateSelection";
            this.gBoxUpdateSelection.Size = new System.Drawing.Size(667, 186);
            this.gBoxUpdateSelection.TabIndex = 0;
            this.gBoxUpdateSelection.TabStop = false;
            this.gBoxUpdateSelection.Text = "Update Selection";
            // 
            // textBoxSIGFW
            // 
            this.textBoxSIGFW.Enabled = false;
            this.textBoxSIGFW.Location = new System.Drawing.Point(112, 155);
            this.textBoxSIGFW.Name = "textBoxSIGFW";
            this.textBoxSIGFW.Size = new System.Drawing.Size(465, 20);
            this.textBoxSIGFW.TabIndex = 22;
            this.textBoxSIGFW.Text = "C:\\";
            // 
            // buttonSIGFW
            // 
            this.buttonSIGFW.ForeColor = System.Drawing.Color.Black;
            this.buttonSIGFW.Location = new System.Drawing.Point(583, 153);
            this.buttonSIGFW.Name = "buttonSIGFW";
            this.buttonSIGFW.Size = new System.Drawing.Size(75, 23);
            this.buttonSIGFW.TabIndex = 21;
            this.buttonSIGFW.Text = "Browse...";
            this.buttonSIGFW.UseVisualStyleBackColor = true;
            this.buttonSIGFW.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // checkBoxFirmware
            // 
            this.checkBoxFirmware.AutoSize = true;
            this.checkBoxFirmware.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxFirmware.Location = new System.Drawing.Point(6, 19);
            this.checkBoxFirmware.Name = "checkBoxFirmware";
            this.checkBoxFirmware.Size = new System.Drawing.Size(90, 17);
            this.checkBoxFirmware.TabIndex = 3;
            this.checkBoxFirmware.Text = "XENAX® FW";
            this.checkBoxFirmware.UseVisualStyleBackColor = true;
            // 
            // checkBoxWebMotion
            // 
            this.checkBoxWebMotion.AutoSize = true;
            this.checkBoxWebMotion.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxWebMotion.Location = new System.Drawing.Point(6, 42);
            this.checkBoxWebMotion.Name = "checkBoxWebMotion";
            this.checkBoxWebMotion.Size = new System.Drawing.Size(80, 17);
            this.checkBoxWebMotion.TabIndex = 3;
            this.checkBoxWebMotion.Text = "Webmotion";
            this.checkBoxWebMotion.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpdateGUI
            // 
            this.checkBoxUpdateGUI.AutoSize = true;
            this.checkBoxUpdateGUI.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxUpdateGUI.Location = new System.Drawing.Point(6, 65);
            this.checkBoxUpdateGUI.Name = "checkBoxUpdateGUI";
            this.checkBoxUpdateGUI.Size = new System.Drawing.Size(83, 17);
            this.checkBoxUpdateGUI.TabIndex = 4;
            this.checkBoxUpdateGUI.Text = "Update GUI";
            this.checkBoxUpdateGUI.UseVisualStyleBackColor = true;
            // 
            // checkBoxBusModule
            // 
            this.checkBoxBusModule.AutoSize = true;
            this.checkBoxBusModule.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxBusModule.Location = new System.Drawing.Point(6, 111);
            this.checkBoxBusModule.Name = "checkBoxBusModule";
            this.checkBoxBusModule.Size = new System.Drawing.Size(98, 17);
            this.checkBoxBusModule.TabIndex = 20;
            this.checkBoxBusModule.Text = "Busmodule FW";
            this.checkBoxBusModule.UseVisualStyleBackColor = true;
            // 
            // checkBoxApplication
            // 
            this.checkBoxApplication.AutoSize = true;
            this.checkBoxApplication.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxApplication.Location = new System.Drawing.Point(6, 88);
            this.checkBoxApplication.Name = "checkBoxApplication";
            this.checkBoxApplication.Size = new System.Drawing.Size(78, 17);
            this.checkBoxApplication.TabIndex = 3;
            this.checkBoxApplication.Text = "Application";
            this.checkBoxApplication.UseVisualStyleBackColor = true;
            this.checkBoxApplication.CheckedChanged += new System.EventHandler(this.checkBoxApplication_CheckedChanged);
            // 
            // checkBoxSMUFW
            // 
            this.checkBoxSMUFW.AutoSize = true;
            this.checkBoxSMUFW.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxSMUFW.Location = new System.Drawing.Point(6, 134);
            this.checkBoxSMUFW.Name = "checkBoxSMUFW";
            this.checkBoxSMUFW.Size = new System.Drawing.Size(95, 17);
            this.checkBoxSMUFW.TabIndex = 19;
            this.checkBoxSMUFW.Text = "Firmware SMU";
            this.checkBoxSMUFW.UseVisualStyleBackColor = true;
            // 
            // buttonSMUFW
            // 
            this.buttonSMUFW.ForeColor = System.Drawing.Color.Black;
            this.buttonSMUFW.Location = new System.Drawing.Point(583, 130);
            this.buttonSMUFW.Name = "buttonSMUFW";
            this.buttonSMUFW.Size = new System.Drawing.Size(75, 23);
            this.buttonSMUFW.TabIndex = 18;
            this.buttonSMUFW.Text = "Browse...";
            this.buttonSMUFW.UseVisualStyleBackColor = true;
            this.buttonSMUFW.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonBusModule
            // 
            this.buttonBusModule.ForeColor = System.Drawing.Color.Black;
            this.buttonBusModule.Location = new System.Drawing.Point(583, 107);
            this.buttonBusModule.Name = "buttonBusModule";
            this.buttonBusModule.Size = new System.Drawing.Size(75, 23);
            this.buttonBusModule.TabIndex = 17;
            this.buttonBusModule.Text = "Browse...";
            this.buttonBusModule.UseVisualStyleBackColor = true;
            this.buttonBusModule.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonApplication
            // 
            this.buttonApplication.ForeColor = System.Drawing.Color.Black;
            this.buttonApplication.Location = new System.Drawing.Point(583, 84);
            this.buttonApplication.Name = "buttonApplication";
            this.buttonApplication.Size = new System.Drawing.Size(75, 23);
            this.buttonApplication.TabIndex = 16;
            this.buttonApplication.Text = "Browse...";
            this.buttonApplication.UseVisualStyleBackColor = true;
            this.buttonApplication.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonUpdateGUI
            // 
            this.buttonUpdateGUI.ForeColor = System.Drawing.Color.Black;
            this.buttonUpdateGUI.Location = new System.Drawing.Point(583, 61);
            this.buttonUpdateGUI.Name = "buttonUpdateGUI";
            this.buttonUpdateGUI.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateGUI.TabIndex = 15;
            this.buttonUpdateGUI.Text = "Browse...";
            this.buttonUpdateGUI.UseVisualStyleBackColor = true;
            this.buttonUpdateGUI.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonWebMotion
            // 
            this.buttonWebMotion.ForeColor = System.Drawing.Color.Black;
            this.buttonWebMotion.Location = new System.Drawing.Point(583, 38);
            this.buttonWebMotion.Name = "buttonWebMotion";
            this.buttonWebMotion.Size = new System.Drawing.Size(75, 23);
            this.buttonWebMotion.TabIndex = 14;
            this.buttonWebMotion.Text = "Browse...";
            this.buttonWebMotion.UseVisualStyleBackColor = true;
            this.buttonWebMotion.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonFirmware
            // 
            this.buttonFirmware.ForeColor = System.Drawing.Color.Black;
            this.buttonFirmware.Location = new System.Drawing.Point(583, 15);
            this.buttonFirmware.Name = "buttonFirmware";
            this.buttonFirmware.Size = new System.Drawing.Size(75, 23);
            this.buttonFirmware.TabIndex = 13;
            this.buttonFirmware.Text = "Browse...";
            this.buttonFirmware.UseVisualStyleBackColor = true;
            this.buttonFirmware.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // textBoxUpdateGUI
            // 
            this.textBoxUpdateGUI.Enabled = false;
            this.textBoxUpdateGUI.Location = new System.Drawing.Point(112, 63);
            this.textBoxUpdateGUI.Name = "textBoxUpdateGUI";
            this.textBoxUpdateGUI.Size = new System.Drawing.Size(465, 20);
            this.textBoxUpdateGUI.TabIndex = 12;
            this.textBoxUpdateGUI.Text = "C:\\";
            // 
            // textBoxApplication
            // 
            this.textBoxApplication.Enabled = false;
            this.textBoxApplication.Location = new System.Drawing.Point(112, 86);
            this.textBoxApplication.Name = "textBoxApplication";
            this.textBoxApplication.Size = new System.Drawing.Size(465, 20);
            this.textBoxApplication.TabIndex = 11;
            this.textBoxApplication.Text = "C:\\";
            // 
            // textBoxBusModule
            // 
            this.textBoxBusModule.Enabled = false;
            this.textBoxBusModule.Location = new System.Drawing.Point(112, 109);
            this.textBoxBusModule.Name = "textBoxBusModule";
            this.textBoxBusModule.Size = new System.Drawing.Size(465, 20);
            this.textBoxBusModule.TabIndex = 10;
            this.textBoxBusModule.Text = "C:\\";
            // 
            // textBoxSMUFW
            // 
            this.textBoxSMUFW.Enabled = false;
            this.textBoxSMUFW.Location = new System.Drawing.Point(112, 132);
            this.textBoxSMUFW.Name = "textBoxSMUFW";
            this.textBoxSMUFW.Size = new System.Drawing.Size(465, 20);
            this.textBoxSMUFW.TabIndex = 9;
            this.textBoxSMUFW.Text = "C:\\";
            // 
            // textBoxWebMotion
            // 
            this.textBoxWebMotion.Enabled = false;
            this.textBoxWebMotion.Location = new System.Drawing.Point(112, 40);
            this.textBoxWebMotion.Name = "textBoxWebMotion";
            this.textBoxWebMotion.Size = new System.Drawing.Size(465, 20);
            this.textBoxWebMotion.TabIndex = 7;
            this.textBoxWebMotion.Text = "C:\\";
            // 
            // textBoxFirmware
            // 
            this.textBoxFirmware.Enabled = false;
            this.textBoxFirmware.Location = new System.Drawing.Point(112, 17);
            this.textBoxFirmware.Name = "textBoxFirmware";
            this.textBoxFirmware.Size = new System.Drawing.Size(465, 20);
            this.textBoxFirmware.TabIndex = 6;
            this.textBoxFirmware.Text = "C:\\";
            // 
            // checkBoxSIGFW
            // 
            this.checkBoxSIGFW.AutoSize = true;
            this.checkBoxSIGFW.ForeColor = System.Drawing.Color.Orange;
            this.checkBoxSIGFW.Location = new System.Drawing.Point(6, 157);
            this.checkBoxSIGFW.Name = "checkBoxSIGFW";
            this.checkBoxSIGFW.Size = new System.Drawing.Size(96, 17);
            this.checkBoxSIGFW.TabIndex = 23;
            this.checkBoxSIGFW.Text = "Signateq® FW";
            this.checkBoxSIGFW.UseVisualStyleBackColor = true;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.ForeColor = System.Drawing.Color.Black;
            this.buttonUpdate.Location = new System.Drawing.Point(595, 204);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 1;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // labelAppWarning
            // 
            this.labelAppWarning.AutoSize = true;
            this.labelAppWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelAppWarning.Location = new System.Drawing.Point(409, 209);
            this.labelAppWarning.Name = "labelAppWarning";
            this.labelAppWarning.Size = new System.Drawing.Size(180, 13);
            this.labelAppWarning.TabIndex = 2;
            this.labelAppWarning.Text = "Previous application data will be lost!";
            this.labelAppWarning.Visible = false;
            // 
            // XENAX_Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(687, 234);
            this.Controls.Add(this.labelAppWarning);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.gBoxUpdateSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XENAX_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "XENAX® Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XENAX_Update_FormClosing);
            this.gBoxUpdateSelection.ResumeLayout(false);
            this.gBoxUpdateSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gBoxUpdateSelection;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonSMUFW;
        private System.Windows.Forms.Button buttonBusModule;
        private System.Windows.Forms.Button buttonApplication;
        private System.Windows.Forms.Button buttonUpdateGUI;
        private System.Windows.Forms.Button buttonWebMotion;
        private System.Windows.Forms.Button buttonFirmware;
        private System.Windows.Forms.TextBox textBoxUpdateGUI;
        private System.Windows.Forms.TextBox textBoxApplication;
        private System.Windows.Forms.TextBox textBoxBusModule;
        private System.Windows.Forms.TextBox textBoxSMUFW;
        private System.Windows.Forms.TextBox textBoxWebMotion;
        private System.Windows.Forms.TextBox textBoxFirmware;
        private System.Windows.Forms.Label labelAppWarning;
        private CheckBoxPELVELIA checkBoxSMUFW;
        private CheckBoxPELVELIA checkBoxFirmware;
        private CheckBoxPELVELIA checkBoxWebMotion;
        private CheckBoxPELVELIA checkBoxUpdateGUI;
        private CheckBoxPELVELIA checkBoxBusModule;
        private CheckBoxPELVELIA checkBoxApplication;
        private System.Windows.Forms.Button buttonSIGFW;
        private CheckBoxPELVELIA checkBoxSIGFW;
        private System.Windows.Forms.TextBox textBoxSIGFW;
    }
}
