namespace Boot_Logo_Generator
{
    using System.Windows.Forms;

    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createSBFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem droid1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dXToolStripMenuItem;
        private System.Windows.Forms.TextBox txtBMPFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.PictureBox screen;
        private System.Windows.Forms.PictureBox bootImagePicBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioCustom;
        private System.Windows.Forms.RadioButton radioDefault;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ToolStripMenuItem changeBackgroundColorToolStripMenuItem;
    }
}
