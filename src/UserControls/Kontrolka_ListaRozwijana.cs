using Bribevia.ModulAnalizSql.Classes.DAL;
using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Data;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    /// <summary>
    /// Lista wypełniana własnym zapytaniem parametru przez połączenie tylko do odczytu.
    /// </summary>
    internal class Kontrolka_ListaRozwijana : KontrolkaParametru {
        readonly ComboBox _cmbWartosc;

        class PozycjaListy {
            public string Tekst;
            public string Wartosc;

            public override string ToString() {
                return Tekst;
            }
        }

        public Kontrolka_ListaRozwijana(Parametr_LISTA_ROZWIJANA parametr)
            : this(parametr, new ComboBox()) {
        }

        Kontrolka_ListaRozwijana(Parametr_LISTA_ROZWIJANA parametr, ComboBox cmbWartosc)
            : base(parametr, cmbWartosc) {
            _cmbWartosc = cmbWartosc;
            _cmbWartosc.DropDownStyle = ComboBoxStyle.DropDownList;

            DataTable dt = RODAL.WykonajSkrypt(parametr.Zapytanie.SQL);
            string[] polaWyswietlane = parametr.Zapytanie.PolaWyswietlane.Split(',');

            foreach (DataRow wiersz in dt.Rows) {
                string[] teksty = new string[polaWyswietlane.Length];
                for (int i = 0; i < polaWyswietlane.Length; i++) {
                    teksty[i] = Convert.ToString(wiersz[polaWyswietlane[i].Trim()]);
                }

                PozycjaListy pozycja = new PozycjaListy();
                pozycja.Tekst = string.Join(" ", teksty);
                pozycja.Wartosc = Convert.ToString(wiersz[parametr.Zapytanie.PoleZwracane]);
                _cmbWartosc.Items.Add(pozycja);
            }

            UstawWartosc(parametr.WartoscDomyslna);
        }

        public override String Wartosc {
            get {
                PozycjaListy pozycja = _cmbWartosc.SelectedItem as PozycjaListy;
                return pozycja == null ? null : pozycja.Wartosc;
            }
        }

        protected override void UstawWartosc(Object wartosc) {
            foreach (PozycjaListy pozycja in _cmbWartosc.Items) {
                if (pozycja.Wartosc == Convert.ToString(wartosc)) {
                    _cmbWartosc.SelectedItem = pozycja;
                }
            }
        }
    }
}
