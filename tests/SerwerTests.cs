using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Classes.DAL;
using Bribevia.ModulAnalizSql.Forms;
using Xunit;

namespace Bribevia.ModulAnalizSql.Tests {
    /// <summary>
    /// Testy na zastępczym serwerze SQL (stubs/SqlServer), którego adres i login administratora
    /// podaje polecenie testów w zmiennych MODUL_SERWER, MODUL_ADMIN_LOGIN i MODUL_ADMIN_HASLO.
    /// Pierwszy test działa, zanim powstanie login tylko do odczytu.
    /// </summary>
    [TestCaseOrderer("Bribevia.ModulAnalizSql.Tests.PoKolei", "ModulAnalizSql.Tests")]
    public class SerwerTests {
        static void Polacz(bool zLoginemTylkoDoOdczytu, string protokol = "") {
            Connections.Serwer = protokol + Environment.GetEnvironmentVariable("MODUL_SERWER");
            Connections.Baza = "Analizy";
            Connections.AdminLogin = Environment.GetEnvironmentVariable("MODUL_ADMIN_LOGIN");
            Connections.AdminHaslo = Environment.GetEnvironmentVariable("MODUL_ADMIN_HASLO");
            if (zLoginemTylkoDoOdczytu) {
                AdminDAL.SprawdzWersjeSql();
                AdminDAL.SprawdzCzySysAdmin();
                AdminDAL.DodajUzytkownikaReadOnly();
            }
        }

        static IKontrolkaParametru Kontrolka(List<IKontrolkaParametru> kontrolki, string nazwaParametruSQL) {
            return kontrolki.Single(k => k.ParametrXml.NazwaParametruSQL == nazwaParametruSQL);
        }

        static void Wlacz(IKontrolkaParametru kontrolka) {
            ((Control)kontrolka).Controls.OfType<CheckBox>().First().Checked = true;
        }

        [Fact]
        public void A_SkryptPrzedZalozeniemLoginuTylkoDoOdczytu_KonczySieBledem() {
            JedenWatek.Wykonaj(() => {
                // Pula połączeń SqlClient pamięta nieudane logowanie; "tcp:" daje tej próbie osobną pulę.
                Polacz(false, "tcp:");
                SkryptObiekt skrypt = new SkryptObiekt(SkryptObiektTests.ZapiszSkrypt("select 1 as Jeden\n"));

                Exception ex = Assert.ThrowsAny<Exception>(() => skrypt.WykonajSkrypt(new List<IKontrolkaParametru>()));
                Assert.StartsWith("Wystąpił błąd podczas sprawdzania wersji serwera SQL\n\nLogin failed for user 'BribeviaMASqRO_User'.", ex.Message);
            });
        }

        [Fact]
        public void B_AdminDALZakladaLoginTylkoDoOdczytu_SkryptZParametramiZwracaWybraneWiersze() {
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                // Drugie zakładanie, gdy login już istnieje, też musi przejść.
                Polacz(true);
                SkryptObiekt skrypt = new SkryptObiekt(SkryptObiektTests.PrzykladowySkrypt);
                List<IKontrolkaParametru> kontrolki = skrypt.ZwrocKontrolkiParametrowWykonania();
                Wlacz(Kontrolka(kontrolki, "@Miasto"));

                DataTable wynik = skrypt.WykonajSkrypt(kontrolki);

                Assert.Equal(new object[] { 1L, 6L }, wynik.Rows.Cast<DataRow>().Select(r => r["Id"]));
                Assert.Equal(2500.0, wynik.Rows[1]["Kwota"]);
            });
        }

        [Fact]
        public void C_AdminBezSysadmin_KonczySieBledem() {
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                Connections.AdminLogin = "BribeviaMASqRO_User";
                Connections.AdminHaslo = Connections.HasloRO;

                SqlException ex = Assert.Throws<SqlException>(() => AdminDAL.SprawdzCzySysAdmin());
                Assert.StartsWith("Podany login nie ma uprawnień administratora serwera SQL (sysadmin).", ex.Message);
            });
        }

        [Fact]
        public void D_SkryptBezSekcjiKonfiguracji_WykonujeSieJakJest() {
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                SkryptObiekt skrypt = new SkryptObiekt(SkryptObiektTests.ZapiszSkrypt("select Nazwa\nfrom Klienci where Miasto = 'Gdańsk'\n"));

                Assert.False(skrypt.CzyJestKonfiguracjaSkryptu);
                DataTable wynik = skrypt.WykonajSkrypt(skrypt.ZwrocKontrolkiParametrowWykonania());
                Assert.Equal("Beta S.A.", Assert.Single(wynik.Rows.Cast<DataRow>())["Nazwa"]);
            });
        }

        [Fact]
        public void E_KontrolkiParametrow_WartosciDomyslneIPoZmianie() {
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                List<IKontrolkaParametru> kontrolki = new SkryptObiekt(SkryptObiektTests.PrzykladowySkrypt).ZwrocKontrolkiParametrowWykonania();
                IKontrolkaParametru lista = Kontrolka(kontrolki, "@Klient");
                IKontrolkaParametru data = Kontrolka(kontrolki, "@DataOd");
                IKontrolkaParametru tekst = Kontrolka(kontrolki, "@Miasto");
                IKontrolkaParametru liczba = Kontrolka(kontrolki, "@KwotaMin");
                IKontrolkaParametru flaga = Kontrolka(kontrolki, "@TylkoZaplacone");

                Assert.Equal(new[] { "Alfa Sp. z o.o. Kraków", "Beta S.A. Gdańsk", "Gamma, Kowalski i wspólnicy Kraków" },
                    ((Control)lista).Controls.OfType<ComboBox>().Single().Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(300, ((Control)lista).Width);
                Assert.Equal(new object[] { "2", "20260101", "Kraków", "100.5", "1" }, kontrolki.Select(k => k.Wartosc));
                Assert.Equal(new[] { false, true, false, true, true }, kontrolki.Select(k => k.CzyKontrolkaWlaczona));

                Wlacz(lista);
                Wlacz(tekst);
                lista.Wartosci = new List<object> { "3" };
                data.Wartosci = new List<object> { "20260315" };
                tekst.Wartosci = new List<object> { "Gdańsk" };
                liczba.Wartosci = new List<object> { "7.25" };
                flaga.Wartosci = new List<object> { "0" };

                Assert.Equal(new object[] { "3", "20260315", "Gdańsk", "7.25", "0" }, kontrolki.Select(k => k.Wartosc));
                Assert.True(lista.CzyKontrolkaWlaczona && tekst.CzyKontrolkaWlaczona);
            });
        }

        [Fact]
        public void F_OknoWykonaj_WynikWSiatceIEksport() {
            string csv = Path.GetTempFileName(), xls = Path.GetTempFileName();
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                FrmWykonaj okno = new FrmWykonaj();
                okno.limitCzasu = DateTime.Now.AddDays(-1);
                List<string> bledy = Okna.Obsluz(() => okno.Wyswietl(SkryptObiektTests.PrzykladowySkrypt), o => {
                    Assert.Same(okno, o);
                    Assert.Equal("Zamówienia klientów", okno.Text);
                    okno.btnWykonaj.PerformClick();
                    Assert.Equal(0, okno.dgvWynik.Rows.Count);

                    okno.limitCzasu = null;
                    okno.btnWykonaj.PerformClick();
                    Assert.Equal(new object[] { 1L, 4L, 6L }, okno.dgvWynik.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Id"].Value));
                    okno.EksportujDoPliku(EksportWyniku.TypyEksportu.CSV, csv);
                    okno.EksportujDoPliku(EksportWyniku.TypyEksportu.Excel, xls);
                });
                Assert.Equal(new[] { "Minął okres użytkowania wersji testowej Modułu Analiz" }, bledy);
            });

            Assert.Equal(4, File.ReadAllLines(csv).Length);
            Assert.Contains("<TD class=c0>4</TD><TD class=c1>Beta S.A.</TD>", File.ReadAllText(xls));
        }

        [Fact]
        public void Z_LoginTylkoDoOdczytuZPrawemZapisu_NieWykonujeSkryptu() {
            JedenWatek.Wykonaj(() => {
                Polacz(true);
                using (SqlCommand cmd = new SqlCommand("EXEC sp_addrolemember 'db_datawriter', 'BribeviaMASqRO_User'", Connections.AdminConn)) {
                    cmd.ExecuteNonQuery();
                }
                SkryptObiekt skrypt = new SkryptObiekt(SkryptObiektTests.ZapiszSkrypt("select 1 as Jeden\n"));

                Exception ex = Assert.ThrowsAny<Exception>(() => skrypt.WykonajSkrypt(new List<IKontrolkaParametru>()));
                Assert.StartsWith("Wystąpił błąd podczas weryfikacji uprawnień użytkownika\n\nUżytkownik połączenia ma uprawnienia do zmiany danych.", ex.Message);
            });
        }
    }
}
