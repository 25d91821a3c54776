/*
 * Maps a parameter definition from the script configuration to the editor control for it, choosing
 * the control by the runtime type of parametr.Item.
 */
using Bribevia.ModulAnalizSql.UserControls;
using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using System;

namespace Bribevia.ModulAnalizSql.Classes {
    static class FabrykaKontrolekParametrow {
        public static IKontrolkaParametru ZwrocKontrolkeParametru(Parametr parametr) {
            IKontrolkaParametru kontrolka;

            // The types are compared exactly, so a subclass of one of these types matches no
            // branch and reaches the exception; a null Item throws NullReferenceException on
            // GetType().
            if (parametr.Item.GetType() == typeof(Parametr_TEKST)) {
                kontrolka = new Kontrolka_Tekst(parametr.Item as Parametr_TEKST);
            }
            else if (parametr.Item.GetType() == typeof(Parametr_DATA)) {
                kontrolka = new Kontrolka_Data(parametr.Item as Parametr_DATA);
            }
            else if (parametr.Item.GetType() == typeof(Parametr_LICZBA)) {
                kontrolka = new Kontrolka_Liczba(parametr.Item as Parametr_LICZBA);
            }
            else if (parametr.Item.GetType() == typeof(Parametr_FLAGA)) {
                kontrolka = new Kontrolka_Flaga(parametr.Item as Parametr_FLAGA);
            }
            else if (parametr.Item.GetType() == typeof(Parametr_LISTA_ROZWIJANA)) {
                kontrolka = new Kontrolka_ListaRozwijana(parametr.Item as Parametr_LISTA_ROZWIJANA);
            }
            else {
                throw new ApplicationException("Nieobsługiwany typ edytora parametru");
            }

            return kontrolka;
        }
    }
}
