namespace Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class KonfiguracjaSkryptu {
        
        private string nazwaAnalizyField;
        
        private Parametr[] parametryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NazwaAnalizy {
            get {
                return this.nazwaAnalizyField;
            }
            set {
                this.nazwaAnalizyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public Parametr[] Parametry {
            get {
                return this.parametryField;
            }
            set {
                this.parametryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Parametr_TEKST))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Parametr_LICZBA))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Parametr_DATA))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Parametr_FLAGA))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Parametr_LISTA_ROZWIJANA))]
    public partial class ParametrWzor {
        
        private string nazwaWyswietlanaField;
        
        private string nazwaParametruSQLField;
        
        private string opisField;

        private bool? czyWymaganyField;
        
        private bool czyWymaganyFieldSpecified;
        
        private string szerokoscKontrolkiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NazwaWyswietlana {
            get {
                return this.nazwaWyswietlanaField;
            }
            set {
                this.nazwaWyswietlanaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NazwaParametruSQL {
            get {
                return this.nazwaParametruSQLField;
            }
            set {
                this.nazwaParametruSQLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Opis {
            get {
                return this.opisField;
            }
            set {
                this.opisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public bool? CzyWymagany {
            get {
                return this.czyWymaganyField;
            }
            set {
                this.czyWymaganyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CzyWymaganySpecified {
            get {
                return this.czyWymaganyFieldSpecified;
            }
            set {
                this.czyWymaganyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SzerokoscKontrolki {
            get {
                return this.szerokoscKontrolkiField;
            }
            set {
                this.szerokoscKontrolkiField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr {
        
        private ParametrWzor itemField;
        
        /// <remarks/>
        [XmlElement("Parametr_TEKST", typeof(Parametr_TEKST), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("Parametr_LISTA_ROZWIJANA", typeof(Parametr_LISTA_ROZWIJANA), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("Parametr_DATA", typeof(Parametr_DATA), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("Parametr_FLAGA", typeof(Parametr_FLAGA), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("Parametr_LICZBA", typeof(Parametr_LICZBA), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ParametrWzor Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr_DATA : ParametrWzor {
        
        private System.DateTime wartoscDomyslnaField;
        
        private bool wartoscDomyslnaFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime WartoscDomyslna {
            get {
                return this.wartoscDomyslnaField;
            }
            set {
                this.wartoscDomyslnaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WartoscDomyslnaSpecified {
            get {
                return this.wartoscDomyslnaFieldSpecified;
            }
            set {
                this.wartoscDomyslnaFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ParametrZapytanie {
        
        private string sQLField;
        
        private string polaWyswietlaneField;
        
        private string poleZwracaneField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PolaWyswietlane {
            get {
                return this.polaWyswietlaneField;
            }
            set {
                this.polaWyswietlaneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PoleZwracane {
            get {
                return this.poleZwracaneField;
            }
            set {
                this.poleZwracaneField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr_LISTA_ROZWIJANA : ParametrWzor {
        
        private ParametrZapytanie zapytanieField;
        
        private string wartoscDomyslnaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ParametrZapytanie Zapytanie {
            get {
                return this.zapytanieField;
            }
            set {
                this.zapytanieField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WartoscDomyslna {
            get {
                return this.wartoscDomyslnaField;
            }
            set {
                this.wartoscDomyslnaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr_FLAGA : ParametrWzor {
        
        private bool? wartoscDomyslnaField;
        
        private bool wartoscDomyslnaFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public bool? WartoscDomyslna {
            get {
                return this.wartoscDomyslnaField;
            }
            set {
                this.wartoscDomyslnaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WartoscDomyslnaSpecified {
            get {
                return this.wartoscDomyslnaFieldSpecified;
            }
            set {
                this.wartoscDomyslnaFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr_TEKST : ParametrWzor {
        
        private string maksDlugoscField;
        
        private string wartoscDomyslnaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string MaksDlugosc {
            get {
                return this.maksDlugoscField;
            }
            set {
                this.maksDlugoscField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string WartoscDomyslna {
            get {
                return this.wartoscDomyslnaField;
            }
            set {
                this.wartoscDomyslnaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Parametr_LICZBA : ParametrWzor {
        
        private byte liczbaCyfrField;
        
        private byte liczbaCyfrPoPrzecinkuField;
        
        private decimal liczbaMaksField;
        
        private bool liczbaMaksFieldSpecified;
        
        private decimal liczbaMinField;
        
        private bool liczbaMinFieldSpecified;
        
        private decimal wartoscDomyslnaField;
        
        private bool wartoscDomyslnaFieldSpecified;

        public Parametr_LICZBA() {
            this.liczbaCyfrField = ((byte)(12));
            this.liczbaCyfrPoPrzecinkuField = ((byte)(0));
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte LiczbaCyfr {
            get {
                return this.liczbaCyfrField;
            }
            set {
                this.liczbaCyfrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte LiczbaCyfrPoPrzecinku {
            get {
                return this.liczbaCyfrPoPrzecinkuField;
            }
            set {
                this.liczbaCyfrPoPrzecinkuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal LiczbaMaks {
            get {
                return this.liczbaMaksField;
            }
            set {
                this.liczbaMaksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiczbaMaksSpecified {
            get {
                return this.liczbaMaksFieldSpecified;
            }
            set {
                this.liczbaMaksFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal LiczbaMin {
            get {
                return this.liczbaMinField;
            }
            set {
                this.liczbaMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiczbaMinSpecified {
            get {
                return this.liczbaMinFieldSpecified;
            }
            set {
                this.liczbaMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal WartoscDomyslna {
            get {
                return this.wartoscDomyslnaField;
            }
            set {
                this.wartoscDomyslnaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WartoscDomyslnaSpecified {
            get {
                return this.wartoscDomyslnaFieldSpecified;
            }
            set {
                this.wartoscDomyslnaFieldSpecified = value;
            }
        }
    }
}
