using System;
using System.IO;
using System.Text;
using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Xml.KonfiguracjaSkryptu;
using Xunit;

namespace Bribevia.ModulAnalizSql.Tests {
    public class SkryptObiektTests {
        internal const string PrzykladowySkrypt = "ZamowieniaKlientow.sql";

        internal static string ZapiszSkrypt(string tresc) {
            string plik = Path.GetTempFileName();
            File.WriteAllBytes(plik, Encoding.GetEncoding(1250).GetBytes(tresc.Replace("\n", "\r\n")));
            return plik;
        }

        [Fact]
        public void CzytaSekcjeZPieciomaRodzajamiParametrow() {
            SkryptObiekt skrypt = new SkryptObiekt(PrzykladowySkrypt);

            Assert.True(skrypt.CzyJestKonfiguracjaSkryptu);
            Assert.Equal("Zamówienia klientów", skrypt.KonfiguracjaSkryptu.NazwaAnalizy);
            Parametr[] p = skrypt.KonfiguracjaSkryptu.Parametry;
            Assert.Equal("Nazwa, Miasto", Assert.IsType<Parametr_LISTA_ROZWIJANA>(p[0].Item).Zapytanie.PolaWyswietlane);
            Assert.False(p[0].Item.CzyWymagany);
            Assert.Equal(new DateTime(2026, 1, 1), Assert.IsType<Parametr_DATA>(p[1].Item).WartoscDomyslna);
            Assert.Equal("100", Assert.IsType<Parametr_TEKST>(p[2].Item).MaksDlugosc);
            Parametr_LICZBA liczba = Assert.IsType<Parametr_LICZBA>(p[3].Item);
            Assert.Equal(100.5m, liczba.WartoscDomyslna);
            Assert.True(liczba.LiczbaMinSpecified);
            Assert.False(liczba.LiczbaMaksSpecified);
            Assert.Equal(true, Assert.IsType<Parametr_FLAGA>(p[4].Item).WartoscDomyslna);
        }

        [Fact]
        public void SekcjaNiezgodnaZeSchematemLubBezZnacznikaKonca_KonczySieBledem() {
            string bezNazwy = ZapiszSkrypt("/*===KONFIGURACJA SKRYPTU===\n<KonfiguracjaSkryptu><Parametry/></KonfiguracjaSkryptu>\n===KONIEC KONFIGURACJI SKRYPTU===*/\nselect 1\n");
            string bezKonca = ZapiszSkrypt("/*===KONFIGURACJA SKRYPTU===\n<KonfiguracjaSkryptu><NazwaAnalizy>A</NazwaAnalizy></KonfiguracjaSkryptu>\n*/\nselect 1\n");

            Assert.StartsWith("Błąd podczas walidacji XML: ", Assert.Throws<ApplicationException>(() => new SkryptObiekt(bezNazwy)).Message);
            Assert.Equal("Nie znaleziono końca sekcji parametrów", Assert.Throws<ApplicationException>(() => new SkryptObiekt(bezKonca)).Message);
        }
    }
}
