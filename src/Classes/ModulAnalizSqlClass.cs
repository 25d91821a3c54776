using Bribevia.ModulAnalizSql.Classes.DAL;
using Bribevia.ModulAnalizSql.Forms;
using System;
using System.Text;
using System.Windows.Forms;


namespace Bribevia.ModulAnalizSql.Classes
{
    public class ModulAnalizSqlClass
    {
        private DateTime? limit_czasu = null;

        public ModulAnalizSqlClass()
        {
            
        }

        /// <summary>
        /// Wykonuje skrypt SQL 
        /// </summary>
        /// <param name="serwer">Instancja serwera SQL</param>
        /// <param name="baza">Nazwa bazy którą operuje skrypt SQL</param>
        /// <param name="nazwaPlikuSkryptu">Pełna ścieżka do pliku ze skryptem SQL</param>
        /// <param name="klucz">Klucz autoryzacji wywołania metody</param>
        public void WykonajSkryptSql(string serwer, string baza, string nazwaPlikuSkryptu, string klucz) 
        {
            // Empty login and password are passed on for this overload.
            WykonajSkryptSqlLogin(serwer, baza, "", "", nazwaPlikuSkryptu, klucz);
        }

       /// <summary>
        /// Wykonuje skrypt SQL 
        /// </summary>
        /// <param name="serwer">Instancja serwera SQL</param>
        /// <param name="baza">Nazwa bazy którą operuje skrypt SQL</param>
        /// <param name="loginSqlAdmin">Login do serwera SQL</param>
        /// <param name="hasloSqlAdmin">Hasło do serwera SQL</param>
        /// <param name="nazwaPlikuSkryptu">Pełna ścieżka do pliku ze skryptem SQL</param>
        /// <param name="klucz">Klucz autoryzacji wywołania metody</param>
        public void WykonajSkryptSqlLogin(string serwer, string baza, string loginSqlAdmin, string hasloSqlAdmin, string nazwaPlikuSkryptu, string klucz)
        {
            // Every failure, including a bad key or an expired trial, ends in a message box and is
            // never rethrown, so the caller gets no exception.
            try
            {
                // The trial limit is checked before the key, so once it has passed even a valid
                // key is refused.
                SprawdzCzas();

                SprawdzKlucz(klucz);

                if (string.IsNullOrEmpty(serwer) || string.IsNullOrEmpty(baza))
                { 
                    throw new Exception("Nieprawidłowe parametry wywołania"); 
                }

                 // Ustaw dane połączenia
                 Connections.Serwer = serwer;
                 // The connection data is shared state, so it must be set before the form is built
                 // and shown.
                 Connections.Baza = baza;
                 Connections.AdminLogin = loginSqlAdmin;
                 Connections.AdminHaslo = hasloSqlAdmin;

                 // Z loginem administratora zakładany jest login tylko do odczytu, zanim otworzy się okno.
                 if (!string.IsNullOrEmpty(loginSqlAdmin))
                 {
                     AdminDAL.SprawdzWersjeSql();
                     AdminDAL.SprawdzCzySysAdmin();
                     AdminDAL.DodajUzytkownikaReadOnly();
                 }

                 FrmWykonaj f = new FrmWykonaj();

                 f.limitCzasu = this.limit_czasu;

                 f.Wyswietl(nazwaPlikuSkryptu);

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void SprawdzCzas()
        {
            DateTime czas = DateTime.Now;

            // A null limit means no trial limit applies.
            if (limit_czasu != null && czas > limit_czasu)
            {
                throw new ApplicationException("Minął okres użytkowania wersji testowej Modułu Analiz");
            }

        }

        private void SprawdzKlucz(string klucz) 
        {
            string a = "Dravodor";
            int p = 2;

            string kurw = a.Substring(4, 3);

            string z = a.ToLower() + " " + (p * 2).ToString() + "e" + kurw;

            DateTime czas = DateTime.Now;

            // Timestamps from 40 seconds before to 3 seconds after the current local time are
            // tried, to the second. A key therefore stays valid for about 44 seconds, and the
            // caller must use the same local clock and time zone.
            for (int i = -40; i <= 3; i++)
            {
                string kto = z + "?" + czas.AddSeconds(i).ToString("yyyyMMddHHmmss");

                // The comparison is exact and case-sensitive, and a null key never matches.
                if (klucz == Bribevia.ModulAnalizSql.Classes.Uzytki.Hashe.Crc32.GetBytesCRC32(Encoding.UTF8.GetBytes(kto)))
                {
                    return;
                }
            }
            throw new Exception("Nieautoryzowany dostęp do aplikacji.");
        }

    }
}
