/*
 * Entry point: it hooks handlers so unhandled exceptions on the UI thread and elsewhere become
 * error boxes, then sets up WinForms rendering. It reads four Name=value command-line arguments,
 * Serwer, Baza, PlikSkryptu and Klucz, and passes them to ModulAnalizSqlClass.WykonajSkryptSql.
 * Any failure in setup, argument parsing or the run is caught and shown via UzytkiBlad.ObsluzBlad.
 */
using System;
using System.Windows.Forms;
using Bribevia.ModulAnalizSql.Classes;
using Bribevia.ModulAnalizSql.Classes.Uzytki;

namespace Bribevia.ModulAnalizSql {
    static class Program {
        /// <summary>
        /// Punkt wejścia głównego do aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            try {
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                Application.ThreadException += Application_ThreadException;
                Application.EnableVisualStyles();
                // The call throws if a window has already been created; the empty catch lets
                // startup go on in that case.
                try { 
                    Application.SetCompatibleTextRenderingDefault(false); 
                }
                catch { }

                // Exactly four arguments are required, but they are matched by name in any order,
                // so two Serwer= arguments and no Klucz pass here and fail in
                // ZwrocWartoscParametru.
                if (args.Length != 4) {
                    throw new Exception("Nieprawidłowe parametry programu Moduł Analiz SQL");
                }

                string serwer = ZwrocWartoscParametru("Serwer", args);
                string baza = ZwrocWartoscParametru("Baza", args);
                string plikSkryptu = ZwrocWartoscParametru("PlikSkryptu", args);
                string klucz = ZwrocWartoscParametru("Klucz", args);

                ModulAnalizSqlClass analizer = new ModulAnalizSqlClass();
                analizer.WykonajSkryptSql(serwer, baza, plikSkryptu, klucz);
            }
            catch (Exception ex) {
                UzytkiBlad.ObsluzBlad(ex);
            }
        }

        /// <summary>
        /// Returns the text after the first argument that starts with "nazwa=" ignoring case:
        /// "serwer=SQL01" for "Serwer" gives "SQL01", and "Baza=" gives an empty string.
        /// </summary>
        static string ZwrocWartoscParametru(string nazwa, string[] parametryWywolania) {
            string wzorzec = nazwa + "=";

            foreach (string wywolanie in parametryWywolania) {
                if (wywolanie.ToUpper().StartsWith(wzorzec.ToUpper())) {
                    return wywolanie.Remove(0, wzorzec.Length);
                }
            }

            throw new Exception("Nie podano parametru " + nazwa);
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            UzytkiBlad.ObsluzBlad(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            UzytkiBlad.ObsluzBlad((Exception) e.ExceptionObject);
        }
    }
}
