/*
 * Writes a DataTable as an HTML document that Excel opens as a worksheet. The head carries meta
 * tags, a CSS class per column whose mso-number-format follows the column's data type, and an
 * Office XML block naming the sheet and switching protection off. The body is one table: a header
 * row of column names, then one row per DataRow. Styles and cells are linked only by class name,
 * the prefix plus the column ordinal, so cell i of every row takes the style of the column with
 * Ordinal i. The caller owns the StreamWriter; this code only writes to it and neither flushes nor
 * closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Bribevia.ModulAnalizSql.Classes.EksportyWynikow {
    static class EksportWynikuExcel {
        /// <summary>
        /// Prefix joined to the column ordinal to form a class name: column 3 gets class c3, both
        /// in the style block and in each of its data cells.
        /// </summary>
        private const string ZnacznikKolumny = "c";

        /// <summary>
        /// Picks the cell number format from the column type, testing in order: the integer list,
        /// then the decimal list, then DateTime; bool and every other type fall to the text format
        /// "@".
        /// </summary>
        static string ZwrocDefinicjeStylu(DataColumn col) {
            List<Type> typyCalkowite = new List<Type>{
				typeof(Byte),
				typeof(SByte),
				typeof(Int16),
				typeof(Int32),
				typeof(Int64),
				typeof(UInt16),
				typeof(UInt32),
				typeof(UInt64)};

            List<Type> typyDziesietne = new List<Type>{
				typeof(Byte),
				typeof(Decimal),
				typeof(Double),
				typeof(Single)};
            
            if (typyCalkowite.Contains(col.DataType.UnderlyingSystemType)) {
                return "mso-number-format:0";
            }
            else if (typyDziesietne.Contains(col.DataType.UnderlyingSystemType)) {
                // After the C# escapes the CSS text reads mso-number-format:"0\.00#".
                return "mso-number-format:\"0\\.00#\"";
            }
            else if (col.DataType.UnderlyingSystemType == typeof(DateTime)) {
                // After the C# escapes the CSS text reads yyyy\\-mm\\-dd\\ hh\\:mm\\:ss inside the
                // quotes.
                return "mso-number-format:\"yyyy\\\\-mm\\\\-dd\\\\ hh\\\\:mm\\\\:ss\"";
            }
            else if (col.DataType.UnderlyingSystemType == typeof(bool)) {
                return "mso-number-format:\"\\@\"";
            }
            else {
                return "mso-number-format:\"\\@\"";
            }
        }

        /// <summary>
        /// A database NULL comes back from the indexer as DBNull.Value, whose ToString() is an
        /// empty string, so such cells are written empty.
        /// </summary>
        static string ZwrocWartoscPola(DataRow row, int idx) {
            if (row[idx] != null) {
                return row[idx].ToString();
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Column names and cell values are text in the HTML, so &amp;, &lt; and &gt; go in as entities.
        /// </summary>
        static string ZakodujHtml(string tekst) {
            // The & replacement runs first so entities made by the later replacements aren't
            // escaped again: "a<b" becomes "a&lt;b", not "a&amp;lt;b".
            return tekst.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        public static void EksportujWynik(DataTable dt, StreamWriter plik) {
            plik.WriteLine("<html xmlns:x=\"urn:schemas-microsoft-com:office:excel\">");
            plik.WriteLine("  <head>");
            // Excel decodes the file by this declared charset, so the StreamWriter passed in must
            // write windows-1250 bytes or Polish letters come out wrong.
            plik.WriteLine("    <meta http-equiv=Content-Type content=\"text/html; charset=windows-1250\">");
            plik.WriteLine("    <meta name=ProgId content=Excel.Sheet>");
            plik.WriteLine("    <meta name=Generator content=BRIBEVIA Moduł Analiz SQL>");

            //style:
            plik.WriteLine("    <style>");
            plik.WriteLine("      .tyt{mso-number-format:\"\\@\";font-weight:700;border:.5pt solid windowtext;}");
            plik.WriteLine("      TR{mso-height-source:auto;white-space:nowrap;}");

            // One class per column, written before the table so every class the cells name already
            // exists.
            foreach (DataColumn c in dt.Columns) {
                plik.WriteLine("      ." + ZnacznikKolumny + c.Ordinal + "{" + ZwrocDefinicjeStylu(c) + "}");
            }
            plik.WriteLine("    </style>");

            //xls options:
            plik.WriteLine("    <!--[if gte mso 9]><xml>");
            plik.WriteLine("     <x:ExcelWorkbook>");
            plik.WriteLine("      <x:ExcelWorksheets>");
            plik.WriteLine("       <x:ExcelWorksheet>");
            plik.WriteLine("        <x:Name>Arkusz1</x:Name>");
            plik.WriteLine("        <x:WorksheetOptions>");
            plik.WriteLine("         <x:ProtectContents>False</x:ProtectContents>");
            plik.WriteLine("         <x:ProtectObjects>False</x:ProtectObjects>");
            plik.WriteLine("         <x:ProtectScenarios>False</x:ProtectScenarios>");
            plik.WriteLine("        </x:WorksheetOptions>");
            plik.WriteLine("       </x:ExcelWorksheet>");
            plik.WriteLine("      </x:ExcelWorksheets>");
            plik.WriteLine("      <x:ProtectStructure>False</x:ProtectStructure>");
            plik.WriteLine("      <x:ProtectWindows>False</x:ProtectWindows>");
            plik.WriteLine("     </x:ExcelWorkbook>");
            plik.WriteLine("    </xml><![endif]-->");

            plik.WriteLine("  </head>");
            plik.WriteLine("  <body>");
            plik.WriteLine("    <table>");

            // Header cells use class tyt: bold, bordered and text-formatted, so a column name such
            // as 001 is not turned into a number.
            string wierszNaglowka = "      <TR>";
            foreach (DataColumn dc in dt.Columns)
                wierszNaglowka += "<TD class=tyt>" + ZakodujHtml(dc.ColumnName) + "</TD>";
            wierszNaglowka += "</TR>";
            plik.WriteLine(wierszNaglowka);

            foreach (DataRow dr in dt.Rows) {
                string wiersz = "      <TR>";
                // The third value of a row gets class c2, matching the style written for the
                // column with Ordinal 2.
                for (int i = 0; i < dr.ItemArray.Length; i++)
                    wiersz += "<TD class=" + ZnacznikKolumny + i + ">" + ZakodujHtml(ZwrocWartoscPola(dr, i)) + "</TD>";
                wiersz += "</TR>";
                plik.WriteLine(wiersz);
            }

            plik.WriteLine("    </table>");
            plik.WriteLine("  </body>");
            plik.WriteLine("</html>");
        }
    }
}
