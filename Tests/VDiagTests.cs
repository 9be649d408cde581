/*
 * Checks VDiag's diagnosis rules against a small catalogue written into a temporary copy of the
 * validations database. Each test builds records by applying a few changes to one base record that
 * passes every rule. It prepares VDiag with Inicializar for the period and keeps, per record, only
 * the failed entries as "CAMPO: MENSAJE". Together the tests pin which rules depend on the period:
 * catalogue flags and long stays apply only before 2018, and the sex column changes from 2025.
 * They also pin how age units split the rules, the external cause in DIAG2, other diagnoses,
 * repeats and death codes.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using ValidacionDiagnosticos;
using Xunit;

namespace Tests
{
    public class VDiagTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh folder, so tests never share the copied database;
        /// Dispose deletes it with everything in it.
        /// </summary>
        readonly string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly OdbcConnection catalogo;

        /// <summary>
        /// The catalogue, in a copy of the validations database, for 2017 and 2018: A010, O800 and
        /// S010 (an injury) are principal diagnoses, and B010, B011 and B012 are flagged as not
        /// allowed, not corresponding and unlikely; X700 is an external cause; J189 a diagnosis.
        /// </summary>
        public VDiagTests()
        {
            // This connection stays open for the whole test and is the one Evaluar hands to
            // VDiag.Inicializar.
            catalogo = Datos.Abrir(Datos.CopiaValidaciones(Path.Combine(carpeta, "ValidacionesQuery.mdb")));
            string[] columnas = { "CODIGO", "ESTA_ELIMINADO", "ASOC_FORMULARIO", "ES_DIAG_PRINCIPAL", "DIAG_PERMITIDO", "DIAG_NO_CORRESPONDE", "DIAG_POCO_PROBABLE", "PERIODO" };
            foreach (int periodo in new[] { 2017, 2018 })
            {
                // Both -1 and 1 count as a set flag here: in 2017 B010, B011 and B012 each give
                // their own flag message.
                Datos.Insertar(catalogo, "TBL_DIAGPRINC", columnas,
                    new object[] { "A010", 0, 1, -1, 0, 0, 0, periodo },
                    new object[] { "O800", 0, 1, -1, 0, 0, 0, periodo },
                    new object[] { "S010", 0, 0, -1, 0, 0, 0, periodo },
                    new object[] { "B010", 0, 1, -1, -1, 0, 0, periodo },
                    new object[] { "B011", 0, 1, -1, 0, 1, 0, periodo },
                    new object[] { "B012", 0, 1, -1, 0, 0, 1, periodo });
                Datos.Insertar(catalogo, "TBL_CAUSAEXTERNA", new[] { "CODIGO", "ESTA_ELIMINADO", "ASOC_FORMULARIO", "PERIODO" }, new object[] { "X700", 0, 1, periodo });
                Datos.Insertar(catalogo, "TBL_DIAGNOSTICO", new[] { "CODIGO", "ESTA_ELIMINADO", "ASOC_FORMULARIO", "PERIODO" }, new object[] { "J189", 0, 1, periodo });
            }
        }

        public void Dispose()
        {
            catalogo.Dispose();
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// Evaluates one record per set of changes to a record that passes every rule, and returns
        /// each record's failed entries as "CAMPO: MENSAJE".
        /// </summary>
        List<List<string>> Evaluar(int periodo, params (string, object)[][] registros)
        {
            // The base record has sex code 2 in both sex columns, so either period's column reads
            // 2. It is 30 years old (TIPO_EDAD 1) with a two-day stay and COND_EGR 1. DIAG1 is
            // A010 with free text, and every other diagnosis and COD_FONASA field is empty.
            Dictionary<string, object> registroBase = new Dictionary<string, object> {
                ["SEXO"] = 2, ["SEXO_BIOLOGICO"] = 2, ["TIPO_EDAD"] = 1, ["EDAD_CANT"] = 30, ["DIAS_ESTAD"] = 2, ["COND_EGR"] = 1,
                ["T_DIAG1"] = "TEXTO", ["T_DIAG2"] = "TEXTO", ["COD_FONASA"] = "", ["DIAG1"] = "A010" };
            // COD_FONASA2 to COD_FONASA20 and DIAG2 to DIAG11 are added as empty text, so every
            // such column is present in each record.
            for (int i = 2; i <= 20; i++)
            {
                registroBase["COD_FONASA" + i] = "";
            }
            for (int i = 2; i <= 11; i++)
            {
                registroBase["DIAG" + i] = "";
            }
            // The key order of the base record fixes the column order, and each row below is built
            // in that same order.
            string[] columnas = registroBase.Keys.ToArray();
            object[][] filas = registros.Select(cambios =>
            {
                // Each record starts from its own copy of the base, so one record's changes never
                // leak into the next.
                Dictionary<string, object> fila = new Dictionary<string, object>(registroBase);
                foreach ((string campo, object valor) in cambios)
                {
                    fila[campo] = valor;
                }
                return columnas.Select(c => fila[c]).ToArray();
            }).ToArray();
            // Inicializar runs again on every call with that call's period, before any record is
            // read.
            VDiag.Inicializar(periodo, catalogo);
            // Passing entries are dropped, so an empty list means the record passed every rule.
            return Datos.PorRegistro(columnas, filas, rdr => VDiag.Evaluar(rdr, periodo).Where(e => !e.Correcto).Select(e => e.Campo + ": " + e.Mensaje).ToList());
        }

        [Fact]
        public void InicializarYEvaluar_UnDiag1FueraDelCatalogoAntesDe2018EstaMalDigitado()
        {
            // A011 is not in the catalogue, so in 2017 it gives MAL DIGITADO, while A010 in the
            // second record passes.
            List<List<string>> res = Evaluar(2017, new[] { ("DIAG1", (object)"A011") }, new[] { ("DIAG1", (object)"A010") });
            Assert.Equal(new[] { "DIAG1: DIAGNOSTICO PRINCIPAL MAL DIGITADO" }, res[0]);
            Assert.Empty(res[1]);
        }

        [Fact]
        public void UnDiag1VacioODeOtroLargoDaUnSoloMensaje()
        {
            // An empty DIAG1 gives only SIN DATO and no length error. A three-character code gives
            // the length message, and the empty T_DIAG1 adds its own message after it.
            List<List<string>> res = Evaluar(2017, new[] { ("DIAG1", (object)"") }, new[] { ("DIAG1", (object)"A01"), ("T_DIAG1", (object)"") });
            Assert.Equal(new[] { "DIAG1: DIAGNOSTICO PRINCIPAL SIN DATO" }, res[0]);
            Assert.Equal(new[] { "DIAG1: DIAGNOSTICO PRINCIPAL NO TIENE CUATRO CARACTERES",
                "T_DIAG1: EL CAMPO 'TEXTO LIBRE DIAGNOSTICO PRINCIPAL' NO PUEDE ESTAR VACÍO O SER INVÁLIDO." }, res[1]);
        }

        [Fact]
        public void ElCatalogoDelDiag1SoloSeRevisaAntesDe2018()
        {
            (string, object)[][] registros = { new[] { ("DIAG1", (object)"B010") }, new[] { ("DIAG1", (object)"B011") }, new[] { ("DIAG1", (object)"B012") }, new[] { ("DIAG1", (object)"A011") } };
            // In 2017 the four codes give the not-allowed, not-corresponding, unlikely and unknown
            // messages, one each. In 2018 the same records give none, so the catalogue lookup on
            // DIAG1 applies only before 2018.
            Assert.Equal(new[] {
                "DIAG1: DIAGNOSTICO PRINCIPAL VALOR NO PERMITIDO VERIFICAR",
                "DIAG1: DIAGNOSTICOS NO CORRESPONDEN A DIAGNOSTICO PRINCIPAL",
                "DIAG1: CODIFICACION DE DIAGNOSTICO PRINCIPAL POCO PROBABLE",
                "DIAG1: DIAGNOSTICO PRINCIPAL MAL DIGITADO" }, Evaluar(2017, registros).Select(r => string.Join(" | ", r)));
            Assert.All(Evaluar(2018, registros), Assert.Empty);
        }

        [Fact]
        public void LasReglasDeSexoLeenElSexoDelPeriodo()
        {
            // In 2025 the rules read SEXO_BIOLOGICO. O800 with code 1 fails. C61X fails in the
            // second record, where SEXO_BIOLOGICO is still the base 2 even though SEXO is 1. It
            // passes in the third record.
            List<List<string>> res = Evaluar(2025,
                new[] { ("DIAG1", (object)"O800"), ("SEXO_BIOLOGICO", (object)1) },
                new[] { ("DIAG1", (object)"C61X"), ("SEXO", (object)1) },
                new[] { ("DIAG1", (object)"C61X"), ("SEXO_BIOLOGICO", (object)1) });
            Assert.Equal(new[] { "DIAG1: ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, EMBARAZO, PARTO Y PUERPERIO." }, res[0]);
            Assert.Equal(new[] { "DIAG1: ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMORES MALIGNOS DE LOS ORGANOS GENITALES MASCULINOS." }, res[1]);
            Assert.Empty(res[2]);
        }

        [Fact]
        public void LasReglasDeEdadSeparanLosAniosDeOtrasUnidades()
        {
            // For years, I210 at 14 fails and at 15 passes. A34X with TIPO_EDAD 2 fails on the age
            // type. P070 fails at 30 years but passes at EDAD_CANT 0, even though TIPO_EDAD is
            // still 1.
            List<List<string>> res = Evaluar(2018,
                new[] { ("DIAG1", (object)"I210"), ("EDAD_CANT", (object)14) },
                new[] { ("DIAG1", (object)"I210"), ("EDAD_CANT", (object)15) },
                new[] { ("DIAG1", (object)"A34X"), ("TIPO_EDAD", (object)2), ("EDAD_CANT", (object)5) },
                new[] { ("DIAG1", (object)"P070") },
                new[] { ("DIAG1", (object)"P070"), ("EDAD_CANT", (object)0) });
            Assert.Equal(new[] { "DIAG1: REVISAR VARIABLE EDAD CANTIDAD O VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, ENFERMEDADES ISQUEMICAS DEL CORAZON." }, res[0]);
            Assert.Empty(res[1]);
            Assert.Equal(new[] { "DIAG1: ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD." }, res[2]);
            Assert.Equal(new[] { "DIAG1: ERROR EN LA VARIABLE DIAG 1 O TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO NEONATAL NO CORRESPONDE A LA EDAD." }, res[3]);
            Assert.Empty(res[4]);
        }

        [Fact]
        public void ElAbortoMedicoEsO04YElIntentoFallidoO07()
        {
            // O041 and O071 each give their own message followed by the general coding message, in
            // that order.
            List<List<string>> res = Evaluar(2018, new[] { ("DIAG1", (object)"O041") }, new[] { ("DIAG1", (object)"O071") });
            Assert.Equal(new[] { "DIAG1: REVISAR DIAG 1, DIAGNÓSTICO IMPOSIBLE, ABORTO MÉDICO.", "DIAG1: REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL." }, res[0]);
            Assert.Equal(new[] { "DIAG1: REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, INTENTO FALLIDO DE ABORTO.", "DIAG1: REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL." }, res[1]);
        }

        [Fact]
        public void LaEstadaLargaSoloSeRevisaAntesDe2018()
        {
            (string, object)[] registro = { ("DIAG1", "O800"), ("DIAS_ESTAD", 11) };
            // DIAS_ESTAD 11 with O800 gives both stay messages in 2017, the second naming a
            // ten-day limit for O80 to O84; the same record gives none in 2018.
            Assert.Equal(new[] { "DIAG1: REVISAR VARIABLE DIAG1 O FECHA DE INGRESO O FECHA DE EGRESO, DIAS DE ESTADA ALTOS PARA DIAGNOSTICO 1, EMBARAZO, PARTO Y PUERPERIO",
                "DIAG1: REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL o DIAS DE ESTADA.(DIAS DE ESTADA PARA DIAGNOSTICO ENTRE O80 Y O84 NO DEBIERA SUPERAR LOS 10 DIAS)" }, Evaluar(2017, registro)[0]);
            Assert.Empty(Evaluar(2018, registro)[0]);
        }

        [Fact]
        public void UnaLesionPideUnaCausaExternaListadaEnDiag2()
        {
            // With an injury in DIAG1, an empty DIAG2 gives SIN DATO, and Y999, absent from
            // TBL_CAUSAEXTERNA, gives the "(DIAG2) SIN DATO" message. X700 passes, and a
            // five-character code gives the length message.
            List<List<string>> res = Evaluar(2018,
                new[] { ("DIAG1", (object)"S010") },
                new[] { ("DIAG1", (object)"S010"), ("DIAG2", (object)"Y999") },
                new[] { ("DIAG1", (object)"S010"), ("DIAG2", (object)"X700") },
                new[] { ("DIAG1", (object)"S010"), ("DIAG2", (object)"X7000") });
            Assert.Equal(new[] { "DIAG2: CAUSA EXTERNA SIN DATO" }, res[0]);
            Assert.Equal(new[] { "DIAG2: CAUSA EXTERNA (DIAG2) SIN DATO" }, res[1]);
            Assert.Empty(res[2]);
            Assert.Equal(new[] { "DIAG2: CAUSA EXTERNA NO TIENE CUATRO CARACTERES" }, res[3]);
        }

        [Fact]
        public void OtrosDiagnosticosDesconocidosODeOtroLargo()
        {
            // J189 in DIAG3 is in TBL_DIAGNOSTICO and passes, while the unknown ZZZZ and the short
            // AB are each reported on their own field.
            List<List<string>> res = Evaluar(2017, new[] { ("DIAG3", (object)"J189"), ("DIAG4", (object)"ZZZZ"), ("DIAG5", (object)"AB") });
            Assert.Equal(new[] { "DIAG4: OTROS DIAGNOSTICO MAL DIGITADO", "DIAG5: OTROS DIAGNOSTICO NO TIENE CUATRO CARACTERES" }, res[0]);
        }

        [Fact]
        public void UnDiagnosticoRepetidoSeReporta()
        {
            // A010 in DIAG4 repeats DIAG1 and is reported on DIAG4, while J189 in DIAG3 adds
            // nothing.
            List<List<string>> res = Evaluar(2018, new[] { ("DIAG3", (object)"J189"), ("DIAG4", (object)"A010") });
            Assert.Equal(new[] { "DIAG4: DIAG4 NO PUEDE SER EL MISMO DIAGNOSTICO QUE DIAG1." }, res[0]);
        }

        [Fact]
        public void LosCodigosDeMuertePidenCondicionDeEgreso2()
        {
            // R98X in DIAG3 needs COND_EGR 2, so the base value 1 fails and 2 passes. The same
            // code in DIAG10 adds nothing, so that column is outside this rule.
            List<List<string>> res = Evaluar(2018,
                new[] { ("DIAG3", (object)"R98X") },
                new[] { ("DIAG3", (object)"R98X"), ("COND_EGR", (object)2) },
                new[] { ("DIAG10", (object)"R98X") });
            Assert.Equal(new[] { "COND_EGR: CONDICIÓN DE EGRESO NO SE AJUSTA A CODIFICACIÓN DE OTROS DIAGNÓSTICOS." }, res[0]);
            Assert.Empty(res[1]);
            Assert.Empty(res[2]);
        }
    }
}
