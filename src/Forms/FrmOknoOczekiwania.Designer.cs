namespace Bribevia.ModulAnalizSql.Forms {
    partial class FrmOknoOczekiwania {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lblKomunikat = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKomunikat
            // 
            this.lblKomunikat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKomunikat.Name = "lblKomunikat";
            this.lblKomunikat.Text = "Proszę czekać, trwa przetwarzanie...";
            this.lblKomunikat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmOknoOczekiwania
            // 
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblKomunikat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmOknoOczekiwania";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Moduł Analiz SQL";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Label lblKomunikat;
    }
}
