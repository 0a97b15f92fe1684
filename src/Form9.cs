/*
 * Builds a list of file names to export and writes their settings from romopt.ini into a
 * user-chosen ini file, optionally under new names. On load, einlesen fills listBox1 with bare
 * file names found under Global.ePath and Global.ePath1. Double-clicking an entry or pressing ">"
 * puts it in Global.txtname and shows Form10; the destination name in listBox2 is Global.txtname
 * after OK, otherwise the source name, while the hidden listBox3 keeps the source name at the same
 * index. Export pairs the two lists by index, so every change to one must be mirrored in the
 * other.
 */
namespace BrataRex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class Form9 : Form
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Source names shown to the user; filled only by einlesen and never cleared on this form.
        /// </summary>
        private ListBox listBox1;
        /// <summary>
        /// Destination names, index-aligned with listBox3.
        /// </summary>
        private ListBox listBox2;
        /// <summary>
        /// Hidden list (Visible is false) holding the romopt.ini section name for the same index in
        /// listBox2.
        /// </summary>
        private ListBox listBox3;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private SaveFileDialog saveFileDialog1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        public Form9()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Besides exporting, this button has DialogResult OK, so when the form is shown as a
        /// dialog it closes with OK once this handler returns.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.Filter = @"ini Files (*.ini)|*.ini|all Files (*.*)|*.*";
            this.saveFileDialog1.DefaultExt = "ini";
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string key = "g";
                string value = "";
                // Global.aPath is concatenated without a separator, so it must already end with
                // one for romopt.ini to be found inside that folder.
                Ini.IniFile settings = new Ini.IniFile(Global.aPath + "romopt.ini");
                Ini.IniFile export = new Ini.IniFile(this.saveFileDialog1.FileName);
                // The Global section gets Count plus keys g1..gN holding destination names; for
                // two entries that is Count=2, g1 and g2.
                export.IniWriteValue("Global", "Count", this.listBox3.Items.Count.ToString());
                // The loop is bounded by listBox3 but reads listBox2, which relies on both lists
                // having the same length.
                for (int i = 0; i < this.listBox3.Items.Count; i++)
                {
                    key = "g" + (i + 1);
                    export.IniWriteValue("Global", key, this.listBox2.Items[i].ToString());
                }
                // For each entry, keys are read from the section named by the source name and
                // written under the section named by the destination name.
                for (int j = 0; j < this.listBox3.Items.Count; j++)
                {
                    // A key is copied only when its value is non-empty, so settings absent from
                    // romopt.ini are left out of the export rather than written as empty.
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "region");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "region", settings.IniReadValue(this.listBox3.Items[j].ToString(), "region"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "fullscreen");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "fullscreen", settings.IniReadValue(this.listBox3.Items[j].ToString(), "fullscreen"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "MMU");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "MMU", settings.IniReadValue(this.listBox3.Items[j].ToString(), "MMU"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "SH4core");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "SH4core", settings.IniReadValue(this.listBox3.Items[j].ToString(), "SH4core"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "PADcfg");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "PADcfg", settings.IniReadValue(this.listBox3.Items[j].ToString(), "PADcfg"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "LCD");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "LCD", settings.IniReadValue(this.listBox3.Items[j].ToString(), "LCD"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "cable");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "cable", settings.IniReadValue(this.listBox3.Items[j].ToString(), "cable"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "aniso");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "aniso", settings.IniReadValue(this.listBox3.Items[j].ToString(), "aniso"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "GDMT");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "GDMT", settings.IniReadValue(this.listBox3.Items[j].ToString(), "GDMT"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "Status");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "Status", settings.IniReadValue(this.listBox3.Items[j].ToString(), "Status"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "Notes");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "Notes", settings.IniReadValue(this.listBox3.Items[j].ToString(), "Notes"));
                    }
                    value = settings.IniReadValue(this.listBox3.Items[j].ToString(), "DC/Naomi");
                    if (value.Length > 0)
                    {
                        export.IniWriteValue(this.listBox2.Items[j].ToString(), "DC/Naomi", settings.IniReadValue(this.listBox3.Items[j].ToString(), "DC/Naomi"));
                    }
                }
                MessageBox.Show("Export OK");
            }
        }

        /// <summary>
        /// Both lists are cleared together so their indices stay aligned for the export.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.listBox2.Items.Clear();
            this.listBox3.Items.Clear();
        }

        /// <summary>
        /// Collects files from up to two directories, listing all files from Global.ePath before
        /// those from Global.ePath1, and shows only their file names. listBox1 is not cleared here,
        /// so another call appends again, and a name present in both directories appears twice.
        /// </summary>
        private void einlesen(int level)
        {
            // Only level 1 replaces Global.ePath with a fixed path; the load handler passes 2, so
            // the existing Global.ePath is used.
            if (level == 1)
            {
                Global.ePath = "o:" + Path.DirectorySeparatorChar + "iso" + Path.DirectorySeparatorChar + "dc";
            }
            List<string> list = new List<string>();
            List<string> fileList = new List<string>();
            List<string> fileList1 = new List<string>();
            // A path of length 0 or 1 is treated as unset and that directory is skipped.
            if (Global.ePath.Length > 1)
            {
                fileList = new ListFiles().GetFileList(Global.ePath, false);
            }
            if (Global.ePath1.Length > 1)
            {
                fileList1 = new ListFiles().GetFileList(Global.ePath1, false);
            }
            if (Global.ePath.Length > 1)
            {
                for (int i = 0; i < fileList.Count; i++)
                {
                    list.Add(fileList[i]);
                }
            }
            if (Global.ePath1.Length > 1)
            {
                for (int j = 0; j < fileList1.Count; j++)
                {
                    list.Add(fileList1[j]);
                }
            }
            for (int k = 0; k < list.Count; k++)
            {
                this.listBox1.Items.Add(Path.GetFileName(list[k]));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Global.txtname is reset before the list is filled, so nothing selected earlier carries
        /// over into Form10.
        /// </summary>
        private void Form9_Load(object sender, EventArgs e)
        {
            Global.txtname = "";
            this.einlesen(2);
        }

        /// <summary>
        /// The outer table has a fill row for the lists and a 55-pixel row for the Export and
        /// Cancel buttons; the inner table has three columns, 50 percent, 100 pixels and 50
        /// percent, under a 30-pixel header row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.panel2 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel8 = new Panel();
            this.listBox2 = new ListBox();
            this.panel7 = new Panel();
            this.listBox3 = new ListBox();
            this.button4 = new Button();
            this.button3 = new Button();
            this.panel5 = new Panel();
            this.label2 = new Label();
            this.panel4 = new Panel();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.panel6 = new Panel();
            this.listBox1 = new ListBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 55f));
            this.tableLayoutPanel1.Size = new Size(0x28c, 0x205);
            this.tableLayoutPanel1.TabIndex = 2;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 0x1d1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x286, 0x31);
            this.panel1.TabIndex = 2;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(0x1c7, 8);
            this.button2.Name = "button2";
            this.button2.Size = new Size(90, 0x20);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(0x2b, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 0x20);
            this.button1.TabIndex = 0;
            this.button1.Text = "Export";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x286, 0x1c8);
            this.panel2.TabIndex = 1;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel2.Controls.Add(this.panel8, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Size = new Size(0x286, 0x1c8);
            this.tableLayoutPanel2.TabIndex = 0;
            this.panel8.Controls.Add(this.listBox2);
            this.panel8.Dock = DockStyle.Fill;
            this.panel8.Location = new Point(0x178, 0x21);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(0x10b, 420);
            this.panel8.TabIndex = 5;
            this.listBox2.Dock = DockStyle.Fill;
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 0x10;
            this.listBox2.Location = new Point(0, 0);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(0x10b, 420);
            this.listBox2.TabIndex = 1;
            this.panel7.Controls.Add(this.listBox3);
            this.panel7.Controls.Add(this.button4);
            this.panel7.Controls.Add(this.button3);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0x114, 0x21);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(0x5e, 420);
            this.panel7.TabIndex = 4;
            this.listBox3.FormattingEnabled = true;
            this.listBox3.ItemHeight = 0x10;
            this.listBox3.Location = new Point(0x17, 0xae);
            this.listBox3.Name = "listBox3";
            this.listBox3.Size = new Size(0x25, 20);
            this.listBox3.TabIndex = 2;
            this.listBox3.Visible = false;
            this.button4.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button4.ForeColor = Color.Red;
            this.button4.Location = new Point(14, 0x141);
            this.button4.Name = "button4";
            this.button4.Size = new Size(0x41, 0x4c);
            this.button4.TabIndex = 1;
            this.button4.Text = "Clear right site";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            this.button3.Font = new Font("Microsoft Sans Serif", 13.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button3.ForeColor = Color.Blue;
            this.button3.Location = new Point(14, 0x3e);
            this.button3.Name = "button3";
            this.button3.Size = new Size(0x41, 0x22);
            this.button3.TabIndex = 0;
            this.button3.Text = ">";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(0x178, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(0x10b, 0x18);
            this.panel5.TabIndex = 2;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x10b, 0x18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Destination";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0x114, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(0x5e, 0x18);
            this.panel4.TabIndex = 1;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0x10b, 0x18);
            this.panel3.TabIndex = 0;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x10b, 0x18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.panel6.Controls.Add(this.listBox1);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(3, 0x21);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(0x10b, 420);
            this.panel6.TabIndex = 3;
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 0x10;
            this.listBox1.Location = new Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(0x10b, 420);
            this.listBox1.TabIndex = 0;
            this.listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x28c, 0x205);
            base.Controls.Add(this.tableLayoutPanel1);
            base.Name = "Form9";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Export Options";
            base.Load += new EventHandler(this.Form9_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Same logic as button3_Click; a change to one handler has to be repeated in the other.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedItem == null)
            {
                return;
            }
            // Global.txtname is set before Form10 is shown and read again after it closes.
            Global.txtname = this.listBox1.SelectedItem.ToString();
            Form10 form = new Form10();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // On OK, whatever Global.txtname holds after Form10 closes becomes the destination
                // name, while listBox3 keeps the original name as the section to read.
                this.listBox2.Items.Add(Global.txtname);
                this.listBox3.Items.Add(this.listBox1.SelectedItem.ToString());
            }
            else
            {
                // Any other result keeps the source name on both sides, so the settings export
                // under the same section name.
                this.listBox2.Items.Add(this.listBox1.SelectedItem.ToString());
                this.listBox3.Items.Add(this.listBox1.SelectedItem.ToString());
            }
            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            form.Dispose();
        }

        /// <summary>
        /// Adds the selected source entry via Form10, exactly as a double-click on listBox1 does.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedItem == null)
            {
                return;
            }
            Global.txtname = this.listBox1.SelectedItem.ToString();
            Form10 form = new Form10();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.listBox2.Items.Add(Global.txtname);
                this.listBox3.Items.Add(this.listBox1.SelectedItem.ToString());
            }
            else
            {
                this.listBox2.Items.Add(this.listBox1.SelectedItem.ToString());
                this.listBox3.Items.Add(this.listBox1.SelectedItem.ToString());
            }
            form.Dispose();
        }
    }
}
