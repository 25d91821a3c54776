using System.IO;
using System.Xml;

namespace Bribevia.ModulAnalizSql.Classes.Uzytki
{
    /// <summary>
    /// XmlTextWriter, który nie zapisuje deklaracji przestrzeni nazw (xmlns).
    /// </summary>
    internal class XmlNoNamespaceWriter : XmlTextWriter
    {
        bool _pominAtrybut;

        public XmlNoNamespaceWriter(TextWriter writer)
            : base(writer)
        {
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            _pominAtrybut = prefix == "xmlns" || (string.IsNullOrEmpty(prefix) && localName == "xmlns");
            if (!_pominAtrybut)
            {
                base.WriteStartAttribute(prefix, localName, ns);
            }
        }

        public override void WriteString(string text)
        {
            if (!_pominAtrybut)
            {
                base.WriteString(text);
            }
        }

        public override void WriteEndAttribute()
        {
            if (!_pominAtrybut)
            {
                base.WriteEndAttribute();
            }
            _pominAtrybut = false;
        }
    }
}
