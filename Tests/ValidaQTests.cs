/*
 * Tests ValidaQ, which applies the rules in TBL_VALIDACIONES to a discharge table and returns one
 * row per matching record. The constructor points HOME at the test's folder, so ConnectionString
 * finds the user's copy there. It also creates EGRESOS with four records. The tests fix the row
 * layout, rule order, and filtering by ACTIVO and PERIODO. They also fix the cleaning of tags and
 * entities in conditions and messages, and that the caller's connection keeps the state it arrived
 * in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using ValidacionQuery;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test has a HOME of its own that holds the user's copy of the validations database,
    /// and a discharge file with an EGRESOS table.
    /// </summary>
    public class ValidaQTests : IDisposable
    {
        readonly string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Saved before the constructor replaces HOME, so Dispose can restore it; if it was unset,
        /// setting null unsets it again.
        /// </summary>
        readonly string homeOriginal = Environment.GetEnvironmentVariable("HOME");
        readonly string copiaUsuario;
        readonly OdbcConnection connIeeh;

        public ValidaQTests()
        {
            copiaUsuario = Datos.CopiaValidaciones(Path.Combine(home, "Documents", "SELDAZA", "VEDatabases", "ValidacionesQuery.mdb"));
            // ValidaQ.ConnectionString looks for the user's copy under this HOME, as the last test
            // shows.
            Environment.SetEnvironmentVariable("HOME", home);
            connIeeh = Datos.Abrir(Path.Combine(home, "egresos.mdb"));
            // SEXO is text, so rules compare it with quoted values such as '9'.
            new OdbcCommand("CREATE TABLE EGRESOS (NUM_EGR INTEGER, DIAS_ESTAD INTEGER, SEXO VARCHAR(2), ANO_EGR INTEGER)", connIeeh).ExecuteNonQuery();
            Datos.Insertar(connIeeh, "EGRESOS", new[] { "NUM_EGR", "DIAS_ESTAD", "SEXO", "ANO_EGR" },
                new object[] { 1, 40, "01", 2020 }, new object[] { 2, 5, "9", 2020 }, new object[] { 3, 50, "9", 2020 }, new object[] { 4, 60, "9", 2019 });
            // Closed here, so every test starts with the caller's connection closed.
            connIeeh.Close();
        }

        public void Dispose()
        {
            connIeeh.Dispose();
            Environment.SetEnvironmentVariable("HOME", homeOriginal);
            Directory.Delete(home, true);
        }

        void Reglas(params object[][] reglas)
        {
            using (OdbcConnection con = Datos.Abrir(copiaUsuario))
            {
                // Each rule gives field, SQL condition, message, order, active flag and period, in
                // that order.
                Datos.Insertar(con, "TBL_VALIDACIONES", new[] { "CAMPO_VALIDAR", "CONDICION", "MENSAJE_ERROR", "ORDEN", "ACTIVO", "PERIODO" }, reglas);
            }
        }

        List<string> Revisar()
        {
            // Rows are joined with " | " for compact comparison, and the period is passed as text,
            // as in the command-line program.
            return ValidaQ.RevisarValidaciones(connIeeh, "EGRESOS", "2020").Select(r => string.Join(" | ", r)).ToList();
        }

        [Fact]
        public void RevisarValidaciones_DaUnaFilaPorRegistroQueCumpleCadaReglaEnOrden()
        {
            Reglas(new object[] { "DIAS_ESTAD", "DIAS_ESTAD > 45", "ESTADA LARGA", 2, 1, 2020 },
                new object[] { "SEXO", "SEXO = '9'", "SEXO NO PERMITIDO", 1, 1, 2020 });
            // Rows come grouped by rule in ORDEN order, SEXO (1) before DIAS_ESTAD (2), then by
            // NUM_EGR. Record 4 matches even with ANO_EGR 2019, since these conditions never test
            // the year.
            Assert.Equal(new[] { "2 | SEXO | 9 | SEXO NO PERMITIDO", "3 | SEXO | 9 | SEXO NO PERMITIDO", "4 | SEXO | 9 | SEXO NO PERMITIDO",
                "3 | DIAS_ESTAD | 50 | ESTADA LARGA", "4 | DIAS_ESTAD | 60 | ESTADA LARGA" }, Revisar());
        }

        [Fact]
        public void LasReglasInactivasYDeOtrosPeriodosNoSeAplican()
        {
            Reglas(new object[] { "SEXO", "SEXO = '9'", "INACTIVA", 1, 0, 2020 },
                new object[] { "SEXO", "SEXO = '9'", "DE 2019", 2, 1, 2019 });
            Assert.Empty(Revisar());
        }

        [Fact]
        public void LaCondicionYElMensajeSeLimpianDeMarcas()
        {
            // Tags are removed, &gt; becomes > and &squot; a quote, and {0} takes the period. Only
            // record 3 then matches: record 1 has SEXO 01, and record 4 has ANO_EGR 2019.
            Reglas(new object[] { "DIAS_ESTAD", "<b>DIAS_ESTAD</b> &gt; 30 AND SEXO = &squot;9&squot; AND ANO_EGR = {0}", "<p>ESTADA <b>LARGA</b></p>", 1, 1, 2020 });
            Assert.Equal(new[] { "3 | DIAS_ESTAD | 50 | ESTADA LARGA" }, Revisar());
        }

        [Fact]
        public void LaConexionDelLlamadorQuedaComoLlego()
        {
            // A closed connection is closed again afterwards; an open one stays open.
            Revisar();
            Assert.Equal(ConnectionState.Closed, connIeeh.State);
            connIeeh.Open();
            Revisar();
            Assert.Equal(ConnectionState.Open, connIeeh.State);
        }

        [Fact]
        public void ConnectionString_LaCopiaDelUsuarioGanaSiExiste()
        {
            // The user's copy wins while it exists; once it is deleted, the path falls back to
            // Databases under the application folder.
            Assert.EndsWith("; Dbq=" + copiaUsuario, ValidaQ.ConnectionString());
            File.Delete(copiaUsuario);
            Assert.EndsWith("; Dbq=" + Path.Combine(AppContext.BaseDirectory, "Databases", "ValidacionesQuery.mdb"), ValidaQ.ConnectionString());
        }
    }
}
