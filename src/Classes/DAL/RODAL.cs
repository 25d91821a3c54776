/*
 * Runs caller-supplied SQL text over the connection from Connections.ROConn and returns its rows
 * as a DataTable. Before each query two embedded check scripts run, so every WykonajSkrypt call
 * makes three round trips. A failing check stops the query and is rethrown as a plain Exception
 * whose message puts a fixed prefix before the original message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Bribevia.ModulAnalizSql.Classes.Uzytki;

namespace Bribevia.ModulAnalizSql.Classes.DAL
{
    static class RODAL
    {
        static SqlConnection _myConn { get { return Connections.ROConn; } }
        public static void SprawdzUzytkownikaReadOnly()
        {
            try
            {
                string query = UzytkiResource.ZwrocResourceJakoString("Bribevia.ModulAnalizSql.Sql.SprawdzUzytkownikaReadOnly.sql");
                SqlCommand cmd = new SqlCommand(query, _myConn);
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The original exception is not kept as the inner exception, so callers see only
                // its message, not its type or stack.
                throw new Exception("Wystąpił błąd podczas weryfikacji uprawnień użytkownika\n\n" + ex.Message);
            }
        }
        public static void SprawdzWersjeSql()
        {
            try
            {
                string query = UzytkiResource.ZwrocResourceJakoString("Bribevia.ModulAnalizSql.Sql.SprawdzWersjeSQL.sql");
                SqlCommand cmd = new SqlCommand(query, _myConn);
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Wystąpił błąd podczas sprawdzania wersji serwera SQL\n\n" + ex.Message);
            }

        }
        public static DataTable WykonajSkrypt(string query)
        {
            // Passing null means the command gets no parameters.
            return WykonajSkrypt(query, null);
        }
        public static DataTable WykonajSkrypt(string query, SqlParameter[] parametry)
        {
            SprawdzWersjeSql();

            SprawdzUzytkownikaReadOnly();
            SqlCommand cmd = new SqlCommand(query, _myConn);
            cmd.CommandTimeout = 0;
            cmd.CommandType = CommandType.Text;
            if (parametry != null)
            {
                // A SqlParameter can belong to only one command, so the same array cannot be
                // passed again on a later call.
                cmd.Parameters.AddRange(parametry);
            }

            SqlDataReader dr = cmd.ExecuteReader();
            try
            {
                DataTable dt = new DataTable();
                dt.Load(dr);
                return dt;
            }
            finally
            {
                // Load normally closes the reader after the last result set, so this close only
                // matters when Load throws partway through.
                if (!dr.IsClosed)
                {
                    dr.Close();
                }
            }
        }
    }
}
