using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.UserControls {
    /// <summary>
    /// Część wspólna kontrolek parametrów: parametr niewymagany ma pole wyboru, które włącza
    /// i wyłącza jego wartość; wyłączony trafia do skryptu jako NULL.
    /// </summary>
    internal abstract class KontrolkaParametru : UserControl, IKontrolkaParametru {
        readonly ParametrWzor _parametrXml;
        readonly CheckBox _chkWlaczona;

        protected KontrolkaParametru(ParametrWzor parametrXml, Control edytor) {
            _parametrXml = parametrXml;
            Height = edytor.Height;

            int x = 0;
            if (!CzyWymagany) {
                _chkWlaczona = new CheckBox();
                _chkWlaczona.SetBounds(0, 0, 18, Height);
                _chkWlaczona.CheckedChanged += delegate { edytor.Enabled = _chkWlaczona.Checked; };
                Controls.Add(_chkWlaczona);
                edytor.Enabled = false;
                x = 20;
            }

            edytor.SetBounds(x, 0, Width - x, edytor.Height);
            edytor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(edytor);

            int szerokosc;
            if (int.TryParse(parametrXml.SzerokoscKontrolki, out szerokosc)) {
                Width = szerokosc;
            }
        }

        bool CzyWymagany {
            get { return _parametrXml.CzyWymagany == true; }
        }

        public ParametrWzor ParametrXml {
            get { return _parametrXml; }
        }

        public bool CzyKontrolkaWlaczona {
            get { return CzyWymagany || _chkWlaczona.Checked; }
        }

        public abstract String Wartosc { get; }

        public List<Object> Wartosci {
            get { return new List<Object> { Wartosc }; }
            set { UstawWartosc(value[0]); }
        }

        protected abstract void UstawWartosc(Object wartosc);
    }
}
