/*
 * Contract for parameter editor controls: the parameter definition, an enabled flag, one string
 * value and a settable list of objects.
 */
using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;
using System.Collections.Generic;

namespace Bribevia.ModulAnalizSql.Classes {
    interface IKontrolkaParametru {
        ParametrWzor ParametrXml { get; }
        bool CzyKontrolkaWlaczona { get; }
        String Wartosc { get; }
        List<Object> Wartosci { get; set;  }
    }
}
