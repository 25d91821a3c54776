using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    internal class Kontrolka_Tekst : KontrolkaParametru {
        readonly TextBox _txtWartosc;

        public Kontrolka_Tekst(Parametr_TEKST parametr)
            : this(parametr, new TextBox()) {
        }

        Kontrolka_Tekst(Parametr_TEKST parametr, TextBox txtWartosc)
            : base(parametr, txtWartosc) {
            _txtWartosc = txtWartosc;
            if (!string.IsNullOrEmpty(parametr.MaksDlugosc)) {
                _txtWartosc.MaxLength = int.Parse(parametr.MaksDlugosc);
            }
            _txtWartosc.Text = parametr.WartoscDomyslna ?? "";
        }

        public override String Wartosc {
            get { return _txtWartosc.Text; }
        }

        protected override void UstawWartosc(Object wartosc) {
            _txtWartosc.Text = Convert.ToString(wartosc);
        }
    }
}
