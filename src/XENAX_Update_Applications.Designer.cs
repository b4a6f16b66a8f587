namespace XENAX_Ethernet_Installer
{
    partial class XENAX_Update_Applications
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
            this.gBoxUpdateSelection = new System.Windows.Forms.GroupBox();
            this.labelApplication = new System.Windows.Forms.Label();
            this.textBoxApplication = new System.Windows.Forms.TextBox();
            this.buttonApplication = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.labelAppWarning = new System.Windows.Forms.Label();
            this.gBoxUpdateSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBoxUpdateSelection
            // 
            this.gBoxUpdateSelection.Controls.Add(this.labelApplication);
            this.gBoxUpdateSelection.Controls.Add(this.textBoxApplication);
            this.gBoxUpdateSelection.Controls.Add(this.buttonApplication);
            this.gBoxUpdateSelection.ForeColor = System.Drawing.Color.Orange;
            this.gBoxUpdateSelection.Location = new System.Drawing.Point(12, 12);
            this.gBoxUpdateSelection.Name = "gBoxUpdateSelection";
            this.gBoxUpdateSelection.Size = new System.Drawing.Size(667, 48);
            this.gBoxUpdateSelection.TabIndex = 0;
            this.gBoxUpdateSelection.TabStop = false;
            this.gBoxUpdateSelection.Text = "Update Selection";
            // 
            // labelApplication
            // 
            this.labelApplication.AutoSize = true;
            this.labelApplication.Location = new System.Drawing.Point(6, 22);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Size = new System.Drawing.Size(59, 13);
            this.labelApplication.TabIndex = 0;
            this.labelApplication.Text = "Application";
            // 
            // textBoxApplication
            // 
            this.textBoxApplication.Enabled = false;
            this.textBoxApplication.Location = new System.Drawing.Point(112, 19);
            this.textBoxApplication.Name = "textBoxApplication";
            this.textBoxApplication.Size = new System.Drawing.Size(465, 20);
            this.textBoxApplication.TabIndex = 1;
            this.textBoxApplication.Text = "C:\\";
            // 
            // buttonApplication
            // 
            this.buttonApplication.ForeColor = System.Drawing.Color.Black;
            this.buttonApplication.Location = new System.Drawing.Point(583, 17);
            this.buttonApplication.Name = "buttonApplication";
            this.buttonApplication.Size = new System.Drawing.Size(75, 23);
            this.buttonApplication.TabIndex = 2;
            this.buttonApplication.Text = "Browse...";
            this.buttonApplication.UseVisualStyleBackColor = true;
            this.buttonApplication.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.ForeColor = System.Drawing.Color.Black;
            this.buttonUpdate.Location = new System.Drawing.Point(595, 66);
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
            this.labelAppWarning.Location = new System.Drawing.Point(409, 71);
            this.labelAppWarning.Name = "labelAppWarning";
            this.labelAppWarning.Size = new System.Drawing.Size(180, 13);
            this.labelAppWarning.TabIndex = 2;
            this.labelAppWarning.Text = "Previous application data will be lost!";
            // 
            // XENAX_Update_Applications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(687, 96);
            this.Controls.Add(this.labelAppWarning);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.gBoxUpdateSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XENAX_Update_Applications";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "XENAX® Update Applications";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XENAX_Update_Applications_FormClosing);
            this.gBoxUpdateSelection.ResumeLayout(false);
            this.gBoxUpdateSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gBoxUpdateSelection;
        private System.Windows.Forms.Label labelApplication;
        private System.Windows.Forms.TextBox textBoxApplication;
        private System.Windows.Forms.Button buttonApplication;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Label labelAppWarning;
    }
}
