/*
 * Reports an exception to the user as a modal error box showing only its Message.
 */
using System;
using System.Windows.Forms;

namespace Bribevia.ModulAnalizSql.Classes.Uzytki {
    static class UzytkiBlad {
        public static void ObsluzBlad(Exception ex) {
            MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
