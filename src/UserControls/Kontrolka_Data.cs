using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    internal class Kontrolka_Data : KontrolkaParametru {
        readonly DateTimePicker _dtpWartosc;

        public Kontrolka_Data(Parametr_DATA parametr)
            : this(parametr, new DateTimePicker()) {
        }

        Kontrolka_Data(Parametr_DATA parametr, DateTimePicker dtpWartosc)
            : base(parametr, dtpWartosc) {
            _dtpWartosc = dtpWartosc;
            _dtpWartosc.Format = DateTimePickerFormat.Short;
            _dtpWartosc.Value = parametr.WartoscDomyslnaSpecified ? parametr.WartoscDomyslna : DateTime.Today;
        }

        /// <summary>
        /// Data w postaci yyyyMMdd, którą SQL Server zamienia na datę niezależnie od ustawień języka.
        /// </summary>
        public override String Wartosc {
            get { return _dtpWartosc.Value.ToString("yyyyMMdd"); }
        }

        protected override void UstawWartosc(Object wartosc) {
            _dtpWartosc.Value = wartosc is string
                ? DateTime.ParseExact((string)wartosc, "yyyyMMdd", null)
                : Convert.ToDateTime(wartosc);
        }
    }
}
