using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using Xunit;

// HOME and VDiag's catalogue are process-wide, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Test databases: SQLite files opened through the Access driver's name, as the example opens
    /// them, and filled with parameterized SQL.
    /// </summary>
    static class Datos
    {
        public static OdbcConnection Abrir(string archivo)
        {
            OdbcConnection con = new OdbcConnection("Driver={Microsoft Access Driver (*.mdb, *.accdb)}; Dbq=" + archivo);
            con.Open();
            return con;
        }

        /// <summary>A copy of the program's validations database, from the shipped schema.</summary>
        public static string CopiaValidaciones(string archivo)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(archivo));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Databases", "ValidacionesQuery.mdb"), archivo);
            return archivo;
        }

        public static void Insertar(OdbcConnection con, string tabla, string[] columnas, params object[][] filas)
        {
            foreach (object[] fila in filas)
            {
                OdbcCommand cmd = new OdbcCommand("INSERT INTO " + tabla + " (" + string.Join(", ", columnas) + ") VALUES (" + string.Join(", ", columnas.Select(c => "?")) + ")", con);
                foreach (object valor in fila)
                {
                    cmd.Parameters.AddWithValue("", valor);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Writes the records into a table EGRESOS and evaluates each one under a reader.</summary>
        public static List<T> PorRegistro<T>(string[] columnas, object[][] filas, Func<OdbcDataReader, T> evaluar)
        {
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            try
            {
                using (OdbcConnection con = Abrir(archivo))
                {
                    new OdbcCommand("CREATE TABLE EGRESOS (" + string.Join(", ", columnas.Select(c => c + " VARCHAR(255)")) + ")", con).ExecuteNonQuery();
                    Insertar(con, "EGRESOS", columnas, filas);
                    List<T> resultados = new List<T>();
                    using (OdbcDataReader rdr = new OdbcCommand("SELECT * FROM EGRESOS ORDER BY rowid", con).ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            resultados.Add(evaluar(rdr));
                        }
                    }
                    return resultados;
                }
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
