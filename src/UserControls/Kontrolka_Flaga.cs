using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    internal class Kontrolka_Flaga : KontrolkaParametru {
        readonly CheckBox _chkWartosc;

        public Kontrolka_Flaga(Parametr_FLAGA parametr)
            : this(parametr, new CheckBox()) {
        }

        Kontrolka_Flaga(Parametr_FLAGA parametr, CheckBox chkWartosc)
            : base(parametr, chkWartosc) {
            _chkWartosc = chkWartosc;
            _chkWartosc.Checked = parametr.WartoscDomyslna == true;
        }

        public override String Wartosc {
            get { return _chkWartosc.Checked ? "1" : "0"; }
        }

        protected override void UstawWartosc(Object wartosc) {
            _chkWartosc.Checked = Convert.ToString(wartosc) == "1";
        }
    }
}
