/*
 * A 20 by 19 pixel owner-drawn menu button. InitializeComponent sets the dark background and wires
 * the Paint, MouseEnter and MouseLeave handlers. Paint draws three light bars. The mouse handlers
 * lighten the background on hover and restore it on leave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XENAX_Ethernet_Installer.GUI
{
    public class HamburgerButton : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls only the hover colouring below. While it is false, entering or leaving the
        /// button leaves the background as it is.
        /// </summary>
        public bool Enabled { get; set; }

        public HamburgerButton()
        {
            InitializeComponent();
            // Set after InitializeComponent, so a new button reacts to hover by default.
            Enabled = true;
        }

        private void HamburgerButton_MouseEnter(object sender, EventArgs e)
        {
            if (Enabled)
            {
                this.BackColor = Color.FromArgb(105, 105, 105);
            }         
        }

        private void HamburgerButton_MouseLeave(object sender, EventArgs e)
        {
            if (Enabled)
            {
                // This is the same value InitializeComponent assigns, so leaving returns the
                // button to its starting look.
                this.BackColor = Color.FromArgb(45, 45, 45);
            }            
        }

        /// <summary>
        /// Draws three 16 by 3 pixel bars 5 pixels apart, at y = 3, 8 and 13, which fit inside the
        /// 20 by 19 control. The brush is disposed here because this method creates it; the
        /// graphics belong to the paint event.
        /// </summary>
        private void HamburgerButton_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush s = new SolidBrush(Color.WhiteSmoke);
            Graphics g = e.Graphics;

            g.FillRectangle(s, new Rectangle(2, 3, 16, 3));
            g.FillRectangle(s, new Rectangle(2, 8, 16, 3));
            g.FillRectangle(s, new Rectangle(2, 13,16, 3));

            s.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HamburgerButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.Name = "HamburgerButton";
            this.Size = new System.Drawing.Size(20, 19);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HamburgerButton_Paint);
            this.MouseEnter += new System.EventHandler(this.HamburgerButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.HamburgerButton_MouseLeave);
            this.ResumeLayout(false);
        }       
    }
}
