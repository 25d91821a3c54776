/*
 * Runs three SQL scripts embedded as resources over the connection from Connections.AdminConn.
 * Each runs as a text command with no time limit, and its result sets are discarded. A failing
 * script reaches the caller as a SqlException. No method opens the connection, so it must be open
 * before any call.
 */
using System.Data.SqlClient;
using System.Data;
using Bribevia.ModulAnalizSql.Classes.Uzytki;

namespace Bribevia.ModulAnalizSql.Classes.DAL
{
    static class AdminDAL
    {
        /// <summary>
        /// Read on each use, so these methods always use whatever connection Connections holds at
        /// that moment.
        /// </summary>
        static SqlConnection _myConn { get { return Connections.AdminConn; } }
        public static void SprawdzWersjeSql()
        {
            string qSprawdzWersjeSql = UzytkiResource.ZwrocResourceJakoString("Bribevia.ModulAnalizSql.Sql.SprawdzWersjeSQL.sql");
            SqlCommand cmdSprv = new SqlCommand(qSprawdzWersjeSql, _myConn);

            cmdSprv.CommandTimeout = 0;
            cmdSprv.CommandType = CommandType.Text;
            cmdSprv.ExecuteNonQuery();
        }
        public static void SprawdzCzySysAdmin()
        {
            string qSprawdzCzySysAdmin = UzytkiResource.ZwrocResourceJakoString("Bribevia.ModulAnalizSql.Sql.SprawdzCzySysAdmin.sql");
            SqlCommand cmdSprv = new SqlCommand(qSprawdzCzySysAdmin, _myConn);

            cmdSprv.CommandTimeout = 0;
            cmdSprv.CommandType = CommandType.Text;
            cmdSprv.ExecuteNonQuery();
        }
        public static void DodajUzytkownikaReadOnly()
        {
            string qDodajUzytkownikaReadOnly = UzytkiResource.ZwrocResourceJakoString("Bribevia.ModulAnalizSql.Sql.DodajUzytkownikaReadOnly.sql");
            SqlCommand cmdDodaj = new SqlCommand(qDodajUzytkownikaReadOnly, _myConn);
            cmdDodaj.CommandTimeout = 0;
            cmdDodaj.CommandType = CommandType.Text;
            // Sends the password as the typed @password parameter rather than splicing it into the
            // script text.
            cmdDodaj.Parameters.Add("@password", SqlDbType.NVarChar, 255).Value = Connections.HasloRO;
            cmdDodaj.ExecuteNonQuery();
        }
    }
}
