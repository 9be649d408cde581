/*
 * Checks the rows of one table against rule conditions kept in a separate Access-format rules
 * database, and returns one entry per row that matches a rule. RevisarValidaciones gets the rules
 * database path from ConnectionString and reads the active rules for the given period in ORDEN
 * order. It loads the whole target table into memory through the caller's connection. Each rule's
 * condition is then run as a DataTable filter expression over that in-memory copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Web;
using System.Text.RegularExpressions;

namespace ValidacionQuery
{
    public class ValidaQ
    {
        /// <summary>
        /// Each result array holds the row's NUM_EGR, the rule's CAMPO_VALIDAR name, that column's
        /// value in the row, and the rule's MENSAJE_ERROR with tags removed; a row matching several
        /// rules appears once per rule, and no matches give an empty list.
        /// </summary>
        public static List<string[]> RevisarValidaciones(OdbcConnection connIeeh, string tableName, string periodo)
        {
            List<string[]> Validaciones = new List<string[]>();
            using OdbcConnection conn = new OdbcConnection(ConnectionString());
            conn.Open();
            //recupera las querys 
            DataTable dtValidacions = new DataTable();
            OdbcCommand cmdExistValidations = new OdbcCommand("SELECT CAMPO_VALIDAR, CONDICION, MENSAJE_ERROR, ORDEN FROM TBL_VALIDACIONES WHERE ACTIVO = 1 AND PERIODO = ? ORDER BY ORDEN", conn);
            long periodoNumero;
            // A numeric period is bound as a long so it compares as a number, e.g. "202301"
            // becomes 202301, while "T1" stays a string.
            object periodoValor = long.TryParse(periodo, out periodoNumero) ? periodoNumero : periodo;
            cmdExistValidations.Parameters.AddWithValue("PERIODO", periodoValor ?? DBNull.Value);
            using OdbcDataReader drListValidaciones = cmdExistValidations.ExecuteReader();
            // The caller's connection is opened here only if it was closed, and the finally block
            // closes it only in that case, so a connection the caller already had open stays open.
            bool connIeehCerrada = connIeeh.State == ConnectionState.Closed;
            if (connIeehCerrada)
            {
                connIeeh.Open();
            }
            try
            {
                string tablaCitada = new OdbcCommandBuilder().QuoteIdentifier(tableName, connIeeh);
                OdbcDataAdapter todosLosDatos = new OdbcDataAdapter("SELECT * FROM " + tablaCitada, connIeeh);
                todosLosDatos.Fill(dtValidacions);
            }
            finally
            {
                if (connIeehCerrada)
                {
                    connIeeh.Close();
                }
            }
            string Condicion = "";
           
            while (drListValidaciones.Read())
            {
                //lee condicion
                Condicion = String.Format(drListValidaciones.GetString(drListValidaciones.GetOrdinal("CONDICION")), periodo);
                // Tags are stripped before entities are decoded, so "<p>A &gt; 1</p>" becomes "A >
                // 1".
                Condicion = HttpUtility.HtmlDecode(Regex.Replace(Condicion, @"<[^>]*>", String.Empty));
                String CAMPO_VALIDAR = drListValidaciones.GetString(drListValidaciones.GetOrdinal("CAMPO_VALIDAR"));
                String ORDEN = Convert.ToString(drListValidaciones.GetInt32(drListValidaciones.GetOrdinal("ORDEN")));
                DataRow[] foundRows;

                // Any remaining "&squot;" becomes a single quote for the filter expression; a
                // condition that is invalid or names a missing column throws here and ends the
                // whole call.
                foundRows = dtValidacions.Select(Condicion.Replace("&squot;", "'"));
                if (foundRows.Length > 0)
                {
                    foreach(DataRow drRespuesta in foundRows)
                    {
                        Validaciones.Add(new String[] { Convert.ToString(drRespuesta["NUM_EGR"]),
                        drListValidaciones.GetString(drListValidaciones.GetOrdinal("CAMPO_VALIDAR")),
                        Convert.ToString(drRespuesta[drListValidaciones.GetString(drListValidaciones.GetOrdinal("CAMPO_VALIDAR"))]),
                        Regex.Replace(drListValidaciones.GetString(drListValidaciones.GetOrdinal("MENSAJE_ERROR")), @"<[^>]*>", String.Empty)});
                    }
                }


            }

            conn.Close();

            return Validaciones;
        }
        public static string ConnectionString()
        {
            string connectionString = "";

            // The default rules database sits in a Databases folder under the application's base
            // directory.
            connectionString = "Driver={Microsoft Access Driver (*.mdb, *.accdb)}; Dbq="+System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Databases", "ValidacionesQuery.mdb");
          
            string PersonalValidationsDatabase = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SELDAZA", "VEDatabases", "ValidacionesQuery.mdb");
            // A copy in the user's personal folder, when present, replaces the default path.
            if (System.IO.File.Exists(PersonalValidationsDatabase))
            {
                connectionString = "Driver={Microsoft Access Driver (*.mdb, *.accdb)}; Dbq=" + PersonalValidationsDatabase;
            }
            return connectionString;
        }
    }
}
