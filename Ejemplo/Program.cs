/*
 * Runs the command-line check of one discharge table and returns exit code 1 only when its columns
 * fail the structure check. It opens the file named in the first argument through ODBC, reads the
 * table's column names and asks VStruct whether they fit the period. If they do, it prepares VDiag
 * for the period from the validations database. It then walks the records, printing each NUM_EGR
 * followed by its sex, age, newborn and diagnosis messages. Last, it prints the rows found by
 * ValidaQ's query rules, so exit code 0 means the run finished, not that the data had no errors.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using ValidacionDiagnosticos;
using ValidacionEdad;
using ValidacionEstructura;
using ValidacionQuery;
using ValidacionRN;
using ValidacionSexo;

namespace Ejemplo
{
    /// <summary>
    /// The caller's part: checks every record of one table of a discharge file.
    /// Usage: Ejemplo &lt;file&gt; &lt;table&gt; &lt;period&gt;
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            string tabla = args[1];
            // args[2] must be an integer period; it selects the structure checked, the sex column
            // read and which rules apply below.
            int periodo = Convert.ToInt32(args[2]);
            using (OdbcConnection connIeeh = new OdbcConnection("Driver={Microsoft Access Driver (*.mdb, *.accdb)}; Dbq=" + args[0]))
            {
                connIeeh.Open();
                // The table name comes from the command line, so it goes through QuoteIdentifier
                // with the open connection to get that driver's quoting.
                OdbcCommand cmd = new OdbcCommand("SELECT * FROM " + new OdbcCommandBuilder().QuoteIdentifier(tabla, connIeeh), connIeeh);
                using (OdbcDataReader rdr = cmd.ExecuteReader())
                {
                    List<string> columnas = new List<string>();
                    // Column names come from the reader's schema before any Read, so the structure
                    // is judged even when the table has no rows.
                    for (int i = 0; i < rdr.FieldCount; i++)
                    {
                        columnas.Add(rdr.GetName(i));
                    }
                    if (!VStruct.ComprobarEstructura(periodo, columnas))
                    {
                        Console.WriteLine("ESTRUCTURA NO CORRESPONDE AL PERIODO " + periodo);
                        return 1;
                    }
                    Console.WriteLine("ESTRUCTURA CORRECTA PARA EL PERIODO " + periodo);

                    // VDiag.Inicializar gets a connection of its own, disposed right after, while
                    // the discharge reader stays open; it must run before the first VDiag.Evaluar
                    // in the loop.
                    using (OdbcConnection con = new OdbcConnection(ValidaQ.ConnectionString()))
                    {
                        con.Open();
                        VDiag.Inicializar(periodo, con);
                    }

                    // From 2025 on the sex is read from SEXO_BIOLOGICO: period 2024 reads SEXO,
                    // while period 2025 reads SEXO_BIOLOGICO.
                    string campoSexo = periodo > 2024 ? "SEXO_BIOLOGICO" : "SEXO";
                    while (rdr.Read())
                    {
                        Console.WriteLine("NUM_EGR " + rdr["NUM_EGR"]);
                        Vsex sexo = Vsex.Evaluar(rdr[campoSexo], periodo);
                        if (!sexo.Correcto)
                        {
                            Escribir(campoSexo, sexo.Mensaje);
                        }
                        // The age result is kept as a list because its count decides below whether
                        // the diagnosis rules run.
                        List<VEdad> edad = VEdad.Evaluar(rdr, periodo);
                        foreach (VEdad error in edad)
                        {
                            Escribir(error.Campo, error.Mensaje);
                        }
                        foreach (VRecienNacido error in VRecienNacido.Evaluar(rdr, periodo))
                        {
                            Escribir(error.Campo, error.Mensaje);
                        }
                        // VDiag reads the sex and age columns as numbers.
                        if (!sexo.Correcto || edad.Count > 0)
                        {
                            // A record with a bad sex or age gets no diagnosis messages at all,
                            // only its sex, age and newborn ones.
                            continue;
                        }
                        foreach (VDiag error in VDiag.Evaluar(rdr, periodo))
                        {
                            // VDiag.Evaluar also yields passing entries, so only those with
                            // Correcto false are printed.
                            if (!error.Correcto)
                            {
                                Escribir(error.Campo, error.Mensaje);
                            }
                        }
                    }
                }

                // Runs after the reader is disposed and takes the period as text; each row holds
                // NUM_EGR, field, value and message in that order.
                foreach (string[] fila in ValidaQ.RevisarValidaciones(connIeeh, tabla, periodo.ToString()))
                {
                    Console.WriteLine("NUM_EGR " + fila[0] + ", " + fila[1] + " = " + fila[2] + ": " + fila[3]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Indents each message under the NUM_EGR line of its record.
        /// </summary>
        static void Escribir(string campo, string mensaje)
        {
            Console.WriteLine("    " + campo + ": " + mensaje);
        }
    }
}
