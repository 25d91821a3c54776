using System;
using System.Reflection;
using System.Text;
using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Classes.Uzytki.Hashe;
using Xunit;

namespace Bribevia.ModulAnalizSql.Tests {
    public class StartTests {
        static readonly Type Program = typeof(ModulAnalizSqlClass).Assembly.GetType("Bribevia.ModulAnalizSql.Program");

        static Exception Blad(Action akcja) {
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(akcja);
            return ex.InnerException;
        }

        [Fact]
        public void Parametry_SzukanePoNazwieBezWzgleduNaWielkoscLiter() {
            MethodInfo zwroc = Program.GetMethod("ZwrocWartoscParametru", BindingFlags.NonPublic | BindingFlags.Static);
            string[] argumenty = { "pLIKsKRYPTU=C:\\A.sql", "serwer=127.0.0.1,1433", "BAZA=Analizy", "Klucz=ABC" };

            Assert.Equal("127.0.0.1,1433", zwroc.Invoke(null, new object[] { "Serwer", argumenty }));
            Assert.Equal("C:\\A.sql", zwroc.Invoke(null, new object[] { "PlikSkryptu", argumenty }));
            Assert.Equal("Nie podano parametru Klucz",
                Blad(() => zwroc.Invoke(null, new object[] { "Klucz", new[] { "Serwer=x", "Baza=y", "PlikSkryptu=z", "Kluczz" } })).Message);
        }

        [Fact]
        public void Start_ZlaLiczbaArgumentowKonczySieOknemBledu() {
            MethodInfo main = Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            JedenWatek.Wykonaj(() => {
                var komunikaty = Okna.Obsluz(() => main.Invoke(null, new object[] { new[] { "Serwer=a", "Baza=b", "PlikSkryptu=c" } }), okno => { });
                Assert.Equal(new[] { "Nieprawidłowe parametry programu Moduł Analiz SQL" }, komunikaty);
            });
        }

        [Fact]
        public void Autoryzacja_OdrzucaZlyIPustyKluczOrazMinionyOkresTestowy() {
            ModulAnalizSqlClass modul = new ModulAnalizSqlClass();
            MethodInfo sprawdzKlucz = typeof(ModulAnalizSqlClass).GetMethod("SprawdzKlucz", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo sprawdzCzas = typeof(ModulAnalizSqlClass).GetMethod("SprawdzCzas", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("CBF43926", Crc32.GetBytesCRC32(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal("Nieautoryzowany dostęp do aplikacji.", Blad(() => sprawdzKlucz.Invoke(modul, new object[] { "00000000" })).Message);
            Assert.Equal("Nieautoryzowany dostęp do aplikacji.", Blad(() => sprawdzKlucz.Invoke(modul, new object[] { null })).Message);

            sprawdzCzas.Invoke(modul, null);
            typeof(ModulAnalizSqlClass).GetField("limit_czasu", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(modul, DateTime.Now.AddDays(-1));
            Assert.Equal("Minął okres użytkowania wersji testowej Modułu Analiz", Blad(() => sprawdzCzas.Invoke(modul, null)).Message);
        }
    }
}
