namespace Bribevia.ModulAnalizSql.Forms {
    partial class FrmWykonaj {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlParametry = new System.Windows.Forms.Panel();
            this.pnlPrzyciski = new System.Windows.Forms.FlowLayoutPanel();
            this.btnWykonaj = new System.Windows.Forms.Button();
            this.btnEksportCsv = new System.Windows.Forms.Button();
            this.btnEksportExcel = new System.Windows.Forms.Button();
            this.dgvWynik = new System.Windows.Forms.DataGridView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPrzyciski.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWynik)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlParametry
            // 
            this.pnlParametry.AutoScroll = true;
            this.pnlParametry.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParametry.Name = "pnlParametry";
            this.pnlParametry.Size = new System.Drawing.Size(640, 100);
            // 
            // pnlPrzyciski
            // 
            this.pnlPrzyciski.Controls.Add(this.btnWykonaj);
            this.pnlPrzyciski.Controls.Add(this.btnEksportCsv);
            this.pnlPrzyciski.Controls.Add(this.btnEksportExcel);
            this.pnlPrzyciski.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrzyciski.Name = "pnlPrzyciski";
            this.pnlPrzyciski.Size = new System.Drawing.Size(640, 34);
            // 
            // btnWykonaj
            // 
            this.btnWykonaj.Name = "btnWykonaj";
            this.btnWykonaj.Size = new System.Drawing.Size(120, 26);
            this.btnWykonaj.Text = "Wykonaj";
            this.btnWykonaj.Click += new System.EventHandler(this.btnWykonaj_Click);
            // 
            // btnEksportCsv
            // 
            this.btnEksportCsv.Enabled = false;
            this.btnEksportCsv.Name = "btnEksportCsv";
            this.btnEksportCsv.Size = new System.Drawing.Size(120, 26);
            this.btnEksportCsv.Text = "Eksport do CSV";
            this.btnEksportCsv.Click += new System.EventHandler(this.btnEksportCsv_Click);
            // 
            // btnEksportExcel
            // 
            this.btnEksportExcel.Enabled = false;
            this.btnEksportExcel.Name = "btnEksportExcel";
            this.btnEksportExcel.Size = new System.Drawing.Size(120, 26);
            this.btnEksportExcel.Text = "Eksport do Excela";
            this.btnEksportExcel.Click += new System.EventHandler(this.btnEksportExcel_Click);
            // 
            // dgvWynik
            // 
            this.dgvWynik.AllowUserToAddRows = false;
            this.dgvWynik.AllowUserToDeleteRows = false;
            this.dgvWynik.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWynik.Name = "dgvWynik";
            this.dgvWynik.ReadOnly = true;
            // 
            // FrmWykonaj
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.dgvWynik);
            this.Controls.Add(this.pnlPrzyciski);
            this.Controls.Add(this.pnlParametry);
            this.Name = "FrmWykonaj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Moduł Analiz SQL";
            this.pnlPrzyciski.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWynik)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlParametry;
        private System.Windows.Forms.FlowLayoutPanel pnlPrzyciski;
        internal System.Windows.Forms.Button btnWykonaj;
        private System.Windows.Forms.Button btnEksportCsv;
        private System.Windows.Forms.Button btnEksportExcel;
        internal System.Windows.Forms.DataGridView dgvWynik;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
