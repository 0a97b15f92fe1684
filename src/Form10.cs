/*
 * Passes a name in and out through Global.txtname: loading fills the text box from it, and only
 * the OK button's click copies the edited text back, so Cancel or closing the window leaves the
 * shared value as it was.
 */
namespace BrataRex
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Rename dialog: shows Global.txtname, and on OK writes the edited name back there.
    /// </summary>
    public class Form10 : Form
    {
        private Button button1;
        private Button button2;
        private IContainer components = null;
        private TextBox textBox1;

        public Form10()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Runs before ShowDialog returns OK, so the caller sees the new name once the dialog
            // closes.
            Global.txtname = this.textBox1.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Form10_Load(object sender, EventArgs e)
        {
            this.textBox1.Text = Global.txtname;
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            base.SuspendLayout();
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(0x170, 0x16);
            this.textBox1.TabIndex = 0;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(0xb4, 0x30);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 0x20);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(0x11a, 0x30);
            this.button2.Name = "button2";
            this.button2.Size = new Size(90, 0x20);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            base.AcceptButton = this.button1;
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button2;
            this.ClientSize = new Size(0x188, 0x5c);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.textBox1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form10";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename";
            base.Load += new EventHandler(this.Form10_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
