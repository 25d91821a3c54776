using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.Forms {
    /// <summary>
    /// Okno pokazywane przez OknoOczekiwania, gdy aplikacja jest zajęta.
    /// </summary>
    internal partial class FrmOknoOczekiwania : Form {
        public FrmOknoOczekiwania() {
            InitializeComponent();
        }
    }
}
