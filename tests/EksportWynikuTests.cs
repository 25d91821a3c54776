using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using Bribevia.ModulAnalizSql.Classes;
using Xunit;

namespace Bribevia.ModulAnalizSql.Tests {
    public class EksportWynikuTests {
        static string Eksportuj(EksportWyniku.TypyEksportu typ, DataTable dt) {
            using (MemoryStream strumien = new MemoryStream())
            using (StreamWriter plik = new StreamWriter(strumien)) {
                EksportWyniku.EksportujWynik(typ, dt, plik);
                plik.Flush();
                return plik.Encoding.GetString(strumien.ToArray()).Replace("\r\n", "\n");
            }
        }

        static DataTable Wynik() {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Kwota", typeof(decimal));
            dt.Columns.Add("Data", typeof(DateTime));
            dt.Columns.Add("Nazwa \"firmy\"", typeof(string));
            dt.Rows.Add(1, 1.5m, new DateTime(2026, 1, 15), "Alfa, \"Beta\"");
            dt.Rows.Add(2, DBNull.Value, DBNull.Value, DBNull.Value);
            return dt;
        }

        [Fact]
        public void Csv_NaglowekTekstyWCudzyslowachWartoscZPrzecinkiemINull() {
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try {
                Assert.Equal(
                    "\"Id\",\"Kwota\",\"Data\",\"Nazwa \"\"firmy\"\"\"\n" +
                    "1,\"1,5\"," + new DateTime(2026, 1, 15) + ",\"Alfa, \"\"Beta\"\"\"\n" +
                    "2,,,\n",
                    Eksportuj(EksportWyniku.TypyEksportu.CSV, Wynik()));
            }
            finally {
                Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        [Fact]
        public void Excel_KlasyKolumnIFormatyLiczb() {
            string html = Eksportuj(EksportWyniku.TypyEksportu.Excel, Wynik());

            Assert.Contains(".c0{mso-number-format:0}", html);
            Assert.Contains(".c1{mso-number-format:\"0\\.00#\"}", html);
            Assert.Contains(".c2{mso-number-format:\"yyyy\\\\-mm\\\\-dd\\\\ hh\\\\:mm\\\\:ss\"}", html);
            Assert.Contains(".c3{mso-number-format:\"\\@\"}", html);
            Assert.Contains("<TR><TD class=tyt>Id</TD><TD class=tyt>Kwota</TD>", html);
            Assert.Contains("<TR><TD class=c0>2</TD><TD class=c1></TD><TD class=c2></TD><TD class=c3></TD></TR>", html);
        }
    }
}
