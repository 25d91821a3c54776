using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    internal class Kontrolka_Liczba : KontrolkaParametru {
        readonly NumericUpDown _numWartosc;

        public Kontrolka_Liczba(Parametr_LICZBA parametr)
            : this(parametr, new NumericUpDown()) {
        }

        Kontrolka_Liczba(Parametr_LICZBA parametr, NumericUpDown numWartosc)
            : base(parametr, numWartosc) {
            _numWartosc = numWartosc;
            _numWartosc.DecimalPlaces = parametr.LiczbaCyfrPoPrzecinku;

            // Największa wartość, jaką mieści LiczbaCyfr cyfr, z tego LiczbaCyfrPoPrzecinku po przecinku.
            decimal krok = 1;
            for (int i = 0; i < parametr.LiczbaCyfrPoPrzecinku; i++) {
                krok /= 10;
            }
            decimal maks = 1;
            for (int i = parametr.LiczbaCyfrPoPrzecinku; i < parametr.LiczbaCyfr && maks < decimal.MaxValue / 10; i++) {
                maks *= 10;
            }
            maks -= krok;

            _numWartosc.Maximum = parametr.LiczbaMaksSpecified ? parametr.LiczbaMaks : maks;
            _numWartosc.Minimum = parametr.LiczbaMinSpecified ? parametr.LiczbaMin : -maks;
            if (parametr.WartoscDomyslnaSpecified) {
                _numWartosc.Value = parametr.WartoscDomyslna;
            }
        }

        /// <summary>
        /// Liczba z kropką jako separatorem dziesiętnym.
        /// </summary>
        public override String Wartosc {
            get { return _numWartosc.Value.ToString(CultureInfo.InvariantCulture); }
        }

        protected override void UstawWartosc(Object wartosc) {
            _numWartosc.Value = Convert.ToDecimal(wartosc, CultureInfo.InvariantCulture);
        }
    }
}
