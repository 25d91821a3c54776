using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Bribevia.ModulAnalizSql.Tests {
    /// <summary>
    /// Program robi wszystko w jednym wątku (pola Connections są [ThreadStatic]), więc testy też.
    /// </summary>
    static class JedenWatek {
        static readonly BlockingCollection<Action> _kolejka = new BlockingCollection<Action>();

        static JedenWatek() {
            Thread watek = new Thread(() => { foreach (Action akcja in _kolejka.GetConsumingEnumerable()) akcja(); });
            watek.IsBackground = true;
            watek.SetApartmentState(ApartmentState.STA);
            watek.Start();
        }

        public static void Wykonaj(Action akcja) {
            Exception blad = null;
            using (ManualResetEventSlim gotowe = new ManualResetEventSlim()) {
                _kolejka.Add(() => {
                    try { akcja(); }
                    catch (Exception ex) { blad = ex; }
                    finally { gotowe.Set(); }
                });
                gotowe.Wait();
            }
            if (blad != null) {
                ExceptionDispatchInfo.Capture(blad).Throw();
            }
        }
    }

    static class Okna {
        /// <summary>
        /// Pole z treścią okna komunikatu Mono; null dla innych okien.
        /// </summary>
        static FieldInfo TrescOknaBledu(Form okno) {
            return okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Wywołuje pokaz, które otwiera okno modalne; w tym czasie akcja działa raz na pierwszym
        /// otwartym oknie, które potem jest zamykane, a każde okno błędu jest zamykane i jego treść zwracana.
        /// </summary>
        public static List<string> Obsluz(Action pokaz, Action<Form> akcja) {
            List<string> komunikaty = new List<string>();
            Exception blad = null;
            // Dwa liczniki: Mono nie wywołuje licznika ponownie, zanim skończy się jego obsługa,
            // a okno błędu otwarte w trakcie akcji musi zostać zamknięte.
            System.Windows.Forms.Timer timerBledow = new System.Windows.Forms.Timer();
            System.Windows.Forms.Timer timerAkcji = new System.Windows.Forms.Timer();
            timerBledow.Interval = timerAkcji.Interval = 100;
            timerBledow.Tick += delegate {
                foreach (Form okno in Application.OpenForms.Cast<Form>().ToList()) {
                    FieldInfo tresc = TrescOknaBledu(okno);
                    if (tresc != null) {
                        komunikaty.Add((string)tresc.GetValue(okno));
                        okno.Close();
                    }
                }
            };
            timerAkcji.Tick += delegate {
                Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal);
                if (okno == null || TrescOknaBledu(okno) != null) {
                    return;
                }
                timerAkcji.Stop();
                try { akcja(okno); }
                catch (Exception ex) { blad = ex; }
                okno.Close();
            };
            timerBledow.Start();
            timerAkcji.Start();
            try { pokaz(); }
            finally {
                timerBledow.Dispose();
                timerAkcji.Dispose();
            }
            if (blad != null) {
                ExceptionDispatchInfo.Capture(blad).Throw();
            }
            return komunikaty;
        }
    }

    /// <summary>
    /// Testy klasy wykonują się w kolejności nazw.
    /// </summary>
    public class PoKolei : ITestCaseOrderer {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase {
            return testCases.OrderBy(t => t.TestMethod.Method.Name);
        }
    }
}
