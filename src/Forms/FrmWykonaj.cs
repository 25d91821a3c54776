using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Classes.Uzytki;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.Forms {
    /// <summary>
    /// Okno analizy: parametry skryptu, jego wykonanie, wynik i eksport wyniku.
    /// </summary>
    internal partial class FrmWykonaj : Form {
        /// <summary>
        /// Koniec okresu użytkowania wersji testowej; null oznacza brak limitu.
        /// </summary>
        public DateTime? limitCzasu;

        SkryptObiekt _skrypt;
        List<IKontrolkaParametru> _kontrolki;
        DataTable _wynik;

        public FrmWykonaj() {
            InitializeComponent();
        }

        /// <summary>
        /// Wczytuje skrypt, tworzy kontrolki jego parametrów i pokazuje okno modalnie.
        /// </summary>
        public void Wyswietl(string nazwaPlikuSkryptu) {
            _skrypt = new SkryptObiekt(nazwaPlikuSkryptu);
            Text = _skrypt.CzyJestKonfiguracjaSkryptu ? _skrypt.KonfiguracjaSkryptu.NazwaAnalizy : Path.GetFileName(nazwaPlikuSkryptu);

            _kontrolki = _skrypt.ZwrocKontrolkiParametrowWykonania();
            int y = 8;
            foreach (IKontrolkaParametru kontrolka in _kontrolki) {
                Label lblNazwa = new Label();
                lblNazwa.AutoSize = true;
                lblNazwa.Text = kontrolka.ParametrXml.NazwaWyswietlana;
                lblNazwa.Location = new System.Drawing.Point(8, y);
                pnlParametry.Controls.Add(lblNazwa);

                Control edytor = (Control)kontrolka;
                edytor.Location = new System.Drawing.Point(8, y + 18);
                pnlParametry.Controls.Add(edytor);

                toolTip.SetToolTip(lblNazwa, kontrolka.ParametrXml.Opis);
                toolTip.SetToolTip(edytor, kontrolka.ParametrXml.Opis);
                y += 18 + edytor.Height + 8;
            }
            pnlParametry.Height = Math.Min(y, 300);

            ShowDialog();
        }

        private void btnWykonaj_Click(object sender, EventArgs e) {
            try {
                if (limitCzasu != null && DateTime.Now > limitCzasu) {
                    throw new ApplicationException("Minął okres użytkowania wersji testowej Modułu Analiz");
                }

                using (new OknoOczekiwania(this, "Trwa wykonywanie skryptu, proszę czekać...")) {
                    _wynik = _skrypt.WykonajSkrypt(_kontrolki);
                }
                dgvWynik.DataSource = _wynik;
                btnEksportCsv.Enabled = true;
                btnEksportExcel.Enabled = true;
            }
            catch (Exception ex) {
                UzytkiBlad.ObsluzBlad(ex);
            }
        }

        private void btnEksportCsv_Click(object sender, EventArgs e) {
            WybierzPlikIEksportuj(EksportWyniku.TypyEksportu.CSV, "Pliki CSV (*.csv)|*.csv");
        }

        private void btnEksportExcel_Click(object sender, EventArgs e) {
            WybierzPlikIEksportuj(EksportWyniku.TypyEksportu.Excel, "Pliki Excel (*.xls)|*.xls");
        }

        private void WybierzPlikIEksportuj(EksportWyniku.TypyEksportu typEksportu, string filtr) {
            try {
                using (SaveFileDialog dlgZapisz = new SaveFileDialog()) {
                    dlgZapisz.Filter = filtr;
                    if (dlgZapisz.ShowDialog(this) == DialogResult.OK) {
                        EksportujDoPliku(typEksportu, dlgZapisz.FileName);
                    }
                }
            }
            catch (Exception ex) {
                UzytkiBlad.ObsluzBlad(ex);
            }
        }

        /// <summary>
        /// Zapisuje wynik w kodowaniu windows-1250, które deklaruje nagłówek eksportu do Excela.
        /// </summary>
        internal void EksportujDoPliku(EksportWyniku.TypyEksportu typEksportu, string nazwaPliku) {
            using (StreamWriter plik = new StreamWriter(nazwaPliku, false, Encoding.GetEncoding(1250))) {
                EksportWyniku.EksportujWynik(typEksportu, _wynik, plik);
            }
        }
    }
}
