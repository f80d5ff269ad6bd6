/*
 * Lets the user load a 480 x 182 24-bit bitmap, preview it over a background colour and write a
 * flash file for one of two phone models. openBMPfile accepts only a 262134-byte file and offers
 * to cut a 262136-byte file down first. It stores the path in txtBMPFile and reads the default
 * background colour from the image into backColor, while the Custom radio button fills
 * custombackColor from a colour dialog instead. CreateFlash needs a loaded path, calls
 * SaveLocation to set saveFile, then writes the bytes from SBFCreator.CreateSBF using whichever
 * colour the radio buttons select.
 */
namespace Boot_Logo_Generator
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// R, G, B of the image's default background, filled by openBMPfile. custombackColor below
        /// holds the colour-dialog choice in the same order.
        /// </summary>
        public byte[] backColor = new byte[3];
        public byte[] custombackColor = new byte[3];
        /// <summary>
        /// Set by SaveLocation only when its dialog returns OK; CreateFlash writes the output to
        /// this path.
        /// </summary>
        public string saveFile;
        public string openFile;
        public byte[] screenColor;

        public MainForm()
        {
            this.InitializeComponent();
        }

        private void openBMPfile()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "24-bit Bitmap|*.bmp";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.openFile = openFileDialog1.FileName;
                // Write access is requested only for a 262136-byte file, the one case where the
                // file may be trimmed in place.
                using (FileStream inStream = new FileStream(this.openFile, FileMode.Open, new FileInfo(this.openFile).Length == 262136 ? FileAccess.ReadWrite : FileAccess.Read, FileShare.Read))
                {
                    if (inStream.Length == 262136)
                    {
                        if (System.Windows.Forms.MessageBox.Show("The file size is 2 bytes too large. Was this image edited using Photoshop?", "Photoshop Image Check", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            byte[] originalData = new byte[inStream.Length];
                            // The stream is cut to 262134 bytes before the read, so Read fills
                            // only those bytes, which are then written back from the start.
                            // Answering No or Cancel leaves the file at 262136 bytes, so the check
                            // below rejects it.
                            inStream.SetLength(262134);
                            inStream.Read(originalData, 0, System.Convert.ToInt32(inStream.Length));
                            inStream.Seek(0, System.IO.SeekOrigin.Begin);

                            using (BinaryWriter writer = new BinaryWriter(inStream))
                            {
                                for (int i = 0; i < 262134; i++)
                                    writer.Write(originalData[i]);
                            }

                            System.Windows.Forms.MessageBox.Show("The last 2 bytes have been deleted to remove the PhotoShop tag.\n\n Your bitmap is now the correct file size.", "File Size Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else if (inStream.Length != 262134)
                    {
                        System.Windows.Forms.MessageBox.Show("An appropriate 480 x 182 px, 24-bit BMP should be 262134 bytes.\n\n Your file is " + inStream.Length + " bytes.\n\n Please select another file or correct this file.", "File Size Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                // The file is reopened so a freshly trimmed file is re-measured; a file still not
                // 262134 bytes gets no preview and keeps the previous image and background colour.
                using (FileStream inStream = new FileStream(this.openFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (inStream.Length == 262134)
                    {
                        this.txtBMPFile.Text = this.openFile;
                        byte[] originalData = new byte[inStream.Length];
                        inStream.Read(originalData, 0, System.Convert.ToInt32(inStream.Length));
                        this.bootImagePicBox.Image = new System.Drawing.Bitmap(new MemoryStream(originalData));
                        this.bootImagePicBox.Visible = true;

                        // BMP pixel data stores blue, green, red, so the three bytes are read in
                        // reverse to get R, G, B.
                        this.backColor[0] = originalData[260696];
                        this.backColor[1] = originalData[260695];
                        this.backColor[2] = originalData[260694];

                        // Unless Default is checked, the preview keeps its current colour, but
                        // backColor is still updated for a later switch back to Default.
                        if (this.radioDefault.Checked)
                        {
                            this.screen.BackColor = System.Drawing.Color.FromArgb(backColor[0], backColor[1], backColor[2]);
                            this.bootImagePicBox.BackColor = System.Drawing.Color.FromArgb(this.backColor[0], this.backColor[1], this.backColor[2]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 1 when the dialog is cancelled, which makes CreateFlash stop. Returns 0 on OK
        /// and also when showing the dialog throws.
        /// </summary>
        private int SaveLocation(int phone)
        {
            System.DateTime CurrentTime = System.DateTime.Now;
            // Produces a prefix like "240131_142501_" for a run at 14:25:01, placed in the suggested
            // file name after the phone prefix.
            string[] DateFormat = { "yyMMdd_HHmmss_" };
            string TimeCode = CurrentTime.ToString(DateFormat[0], System.Globalization.DateTimeFormatInfo.InvariantInfo);
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
            fileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(this.txtBMPFile.Text));
            fileDialog.Filter = "Motorola Flash File (*.sbf)|*.sbf";
            fileDialog.RestoreDirectory = true;

            // Phone 1 gets the BLG_D1_ prefix and phone 2 gets BLG_DX_; any other value leaves the
            // suggested name empty. A file named "my logo.bmp" becomes BLG_D1_, then the time
            // code, then my_logo.
            if (phone == 1)
            {
                fileDialog.FileName = "BLG_D1_" + TimeCode + Path.GetFileNameWithoutExtension(this.txtBMPFile.Text).Replace(" ", "_");
            }
            else if (phone == 2)
            {
                fileDialog.FileName = "BLG_DX_" + TimeCode + Path.GetFileNameWithoutExtension(this.txtBMPFile.Text).Replace(" ", "_");
            }
            fileDialog.DefaultExt = "sbf";

            try
            {
                System.Windows.Forms.DialogResult result = fileDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.saveFile = fileDialog.FileName;
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void CreateFlash(int phone)
        {
            // Without a loaded image no file is written. The picker opens instead, and the user
            // must choose the menu item again afterwards.
            if (this.txtBMPFile.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("You have not selected an image.  Please select one Now", "Select an image", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.openBMPfile();
            }
            else
            {
                int result = this.SaveLocation(phone);
                if (result == 1)
                    return;

                this.progressBar1.Visible = true;
                // The output file is created, replacing any existing file, before CreateSBF runs.
                using (FileStream outfile = new FileStream(this.saveFile, System.IO.FileMode.Create))
                {
                    byte[] sbfData = SBFCreator.CreateSBF(phone, this.txtBMPFile.Text, this.radioCustom.Checked ? this.custombackColor : this.backColor);
                    using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(outfile))
                    {
                        // Bytes are written one at a time so the bar can advance per byte; its
                        // Maximum is fixed at 578430 in InitializeComponent.
                        for (int i = 0; i < sbfData.Length; i++)
                        {
                            writer.Write(sbfData[i]);
                            this.progressBar1.Value = i;
                        }

                        writer.Close();
                    }
                }

                System.Windows.Forms.MessageBox.Show("Your File has been created", "SBF Complete", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.progressBar1.Visible = false;
            }
        }

        private void droid1ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.CreateFlash(1);
        }

        private void openImageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.openBMPfile();
        }

        /// <summary>
        /// Only radioDefault raises this handler, but it fires whenever that button is checked or
        /// unchecked, so selecting Custom also reaches it. A cancelled colour dialog keeps the
        /// previous custom colour and preview.
        /// </summary>
        private void radioDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.radioCustom.Checked)
            {
                if (this.colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.screen.BackColor = this.colorDialog1.Color;
                    this.bootImagePicBox.BackColor = this.colorDialog1.Color;
                    this.custombackColor[0] = this.colorDialog1.Color.R;
                    this.custombackColor[1] = this.colorDialog1.Color.G;
                    this.custombackColor[2] = this.colorDialog1.Color.B;
                }
            }
            else
            {
                this.screen.BackColor = System.Drawing.Color.FromArgb(this.backColor[0], this.backColor[1], this.backColor[2]);
                this.bootImagePicBox.BackColor = System.Drawing.Color.FromArgb(this.backColor[0], this.backColor[1], this.backColor[2]);
            }
        }

        private void changeBackgroundColorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Checking Default first forces a change on the next line, so the colour dialog opens
            // even when Custom is already selected. If Custom was selected, the first assignment
            // fires the handler to show the image colour, and the second fires it again with
            // Custom checked.
            this.radioDefault.Checked = true;
            this.radioCustom.Checked = true;
        }

        private void dXToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.CreateFlash(2);
        }

        /// <summary>
        /// When disposing is true and the component container exists, releases it before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the preview boxes and the radio group, and wires the handlers.
        /// radioCustom has no handler of its own: both buttons share groupBox1, so its changes
        /// reach radioDefault_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createSBFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.droid1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtBMPFile = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.screen = new System.Windows.Forms.PictureBox();
            this.bootImagePicBox = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioCustom = new System.Windows.Forms.RadioButton();
            this.radioDefault = new System.Windows.Forms.RadioButton();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bootImagePicBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.openImageToolStripMenuItem,
                this.changeBackgroundColorToolStripMenuItem,
                this.createSBFToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(447, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";

            // openImageToolStripMenuItem
            this.openImageToolStripMenuItem.Name = "openImageToolStripMenuItem";
            this.openImageToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.openImageToolStripMenuItem.Text = "Open Image";
            this.openImageToolStripMenuItem.Click += new System.EventHandler(this.openImageToolStripMenuItem_Click);

            // changeBackgroundColorToolStripMenuItem
            this.changeBackgroundColorToolStripMenuItem.Name = "changeBackgroundColorToolStripMenuItem";
            this.changeBackgroundColorToolStripMenuItem.Size = new System.Drawing.Size(122, 20);
            this.changeBackgroundColorToolStripMenuItem.Text = "Change Bkgd Color";
            this.changeBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.changeBackgroundColorToolStripMenuItem_Click);

            // createSBFToolStripMenuItem
            this.createSBFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.droid1ToolStripMenuItem,
                this.dXToolStripMenuItem});
            this.createSBFToolStripMenuItem.Name = "createSBFToolStripMenuItem";
            this.createSBFToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.createSBFToolStripMenuItem.Text = "Create SBF";

            // droid1ToolStripMenuItem
            this.droid1ToolStripMenuItem.Name = "droid1ToolStripMenuItem";
            this.droid1ToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.droid1ToolStripMenuItem.Text = "Motorola Droid 1";
            this.droid1ToolStripMenuItem.Click += new System.EventHandler(this.droid1ToolStripMenuItem_Click);

            // dXToolStripMenuItem
            this.dXToolStripMenuItem.Name = "dXToolStripMenuItem";
            this.dXToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.dXToolStripMenuItem.Text = "Motorola Droid X";
            this.dXToolStripMenuItem.Click += new System.EventHandler(this.dXToolStripMenuItem_Click);

            // txtBMPFile
            this.txtBMPFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtBMPFile.BackColor = System.Drawing.SystemColors.Control;
            this.txtBMPFile.Enabled = false;
            this.txtBMPFile.Location = new System.Drawing.Point(12, 28);
            this.txtBMPFile.Name = "txtBMPFile";
            this.txtBMPFile.Size = new System.Drawing.Size(423, 20);
            this.txtBMPFile.TabIndex = 1;
            this.txtBMPFile.WordWrap = false;

            // progressBar1
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar1.Location = new System.Drawing.Point(0, 445);
            this.progressBar1.MarqueeAnimationSpeed = 0;
            this.progressBar1.Maximum = 578430;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(447, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Visible = false;

            // screen
            this.screen.BackColor = System.Drawing.Color.Black;
            this.screen.Location = new System.Drawing.Point(13, 55);
            this.screen.Name = "screen";
            this.screen.Size = new System.Drawing.Size(223, 380);
            this.screen.TabIndex = 3;
            this.screen.TabStop = false;

            // bootImagePicBox
            this.bootImagePicBox.Location = new System.Drawing.Point(13, 200);
            this.bootImagePicBox.Name = "bootImagePicBox";
            this.bootImagePicBox.Size = new System.Drawing.Size(223, 85);
            this.bootImagePicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.bootImagePicBox.TabIndex = 4;
            this.bootImagePicBox.TabStop = false;
            this.bootImagePicBox.Visible = false;

            // groupBox1
            this.groupBox1.Controls.Add(this.radioCustom);
            this.groupBox1.Controls.Add(this.radioDefault);
            this.groupBox1.Location = new System.Drawing.Point(265, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 82);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Background Options";

            // radioCustom
            this.radioCustom.AutoSize = true;
            this.radioCustom.Location = new System.Drawing.Point(24, 45);
            this.radioCustom.Name = "radioCustom";
            this.radioCustom.Size = new System.Drawing.Size(60, 17);
            this.radioCustom.TabIndex = 1;
            this.radioCustom.TabStop = true;
            this.radioCustom.Text = "Custom";
            this.radioCustom.UseVisualStyleBackColor = true;

            // radioDefault
            this.radioDefault.AutoSize = true;
            this.radioDefault.Location = new System.Drawing.Point(24, 21);
            this.radioDefault.Name = "radioDefault";
            this.radioDefault.Size = new System.Drawing.Size(123, 17);
            this.radioDefault.TabIndex = 0;
            this.radioDefault.TabStop = true;
            this.radioDefault.Text = "Default (From Image)";
            this.radioDefault.UseVisualStyleBackColor = true;
            this.radioDefault.CheckedChanged += new System.EventHandler(this.radioDefault_CheckedChanged);

            // colorDialog1
            this.colorDialog1.AnyColor = true;

            // MainForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 461);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bootImagePicBox);
            this.Controls.Add(this.screen);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtBMPFile);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Boot Logo Generator";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bootImagePicBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
