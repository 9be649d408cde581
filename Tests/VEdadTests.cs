/*
 * Tests VEdad's age check on records that hold only TIPO_EDAD and EDAD_CANT, always for period
 * 2020. Each record's entries are joined with " | ", so an empty string means no entry. The tests
 * fix the range of each age type: years 1 to 130, months 1 to 11, days 1 to 31 and hours 0 to 23.
 * They also fix the review flag from 116 to 130 years, and that a missing or unknown type ends the
 * check with a single entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValidacionEdad;
using Xunit;

namespace Tests
{
    public class VEdadTests
    {
        static readonly string[] Columnas = { "TIPO_EDAD", "EDAD_CANT" };

        /// <summary>Each record's entries as "CAMPO: MENSAJE".</summary>
        static List<string> Evaluar(params object[][] registros)
        {
            return Datos.PorRegistro(Columnas, registros, rdr => string.Join(" | ", VEdad.Evaluar(rdr, 2020).Select(e => e.Campo + ": " + e.Mensaje)));
        }

        [Fact]
        public void Evaluar_UnaEdadValidaNoDaNadaYUnaFueraDeRangoSiDa()
        {
            List<string> res = Evaluar(new object[] { 1, 30 }, new object[] { 1, 131 });
            Assert.Equal("", res[0]);
            Assert.Equal("EDAD_CANT: ERROR EN VARIABLE TIPO DE EDAD AÑOS o VARIABLE EDAD CANTIDAD", res[1]);
        }

        [Fact]
        public void UnTipoDeEdadDesconocidoDetieneLaRevision()
        {
            // Types 0 and 5 give only the type message, even with an age of 500.
            Assert.All(Evaluar(new object[] { 0, 30 }, new object[] { 5, 500 }), r => Assert.Equal("TIPO_EDAD: TIPO DE EDAD NO PERMITIDO", r));
        }

        [Fact]
        public void UnTipoOUnaEdadSinDatoSeInformaSolo()
        {
            // DBNull and empty text both count as no data. An empty type is reported alone even
            // with age 500, and an empty age alone even with the unknown type 9.
            List<string> res = Evaluar(new object[] { DBNull.Value, 30 }, new object[] { "", 500 }, new object[] { 1, DBNull.Value }, new object[] { 9, "" });
            Assert.Equal(new[] { "TIPO_EDAD: TIPO DE EDAD SIN DATO", "TIPO_EDAD: TIPO DE EDAD SIN DATO", "EDAD_CANT: EDAD SIN DATO", "EDAD_CANT: EDAD SIN DATO" }, res);
        }

        [Fact]
        public void LimitesDeCadaTipoDeEdad()
        {
            object[][] validos = { new object[] { 1, 1 }, new object[] { 2, 1 }, new object[] { 2, 11 }, new object[] { 3, 1 }, new object[] { 3, 31 }, new object[] { 4, 0 }, new object[] { 4, 23 } };
            Assert.All(Evaluar(validos), r => Assert.Equal("", r));
            object[][] fuera = { new object[] { 1, 0 }, new object[] { 2, 0 }, new object[] { 2, 12 }, new object[] { 3, 0 }, new object[] { 3, 32 }, new object[] { 4, -1 }, new object[] { 4, 24 } };
            string[] unidades = { "AÑOS", "MESES", "MESES", "DÍAS", "DÍAS", "HORAS", "HORAS" };
            // Only the text before " o " is compared, the part naming the unit; for example {4,
            // 24} must give "...TIPO DE EDAD HORAS".
            Assert.Equal(unidades.Select(u => "EDAD_CANT: ERROR EN VARIABLE TIPO DE EDAD " + u), Evaluar(fuera).Select(r => r.Substring(0, r.IndexOf(" o "))));
        }

        [Fact]
        public void De116A130AniosSeMarcaParaRevisar()
        {
            // 115 passes and 116 and 130 get the review message, while 131 is out of range, as the
            // first test shows.
            List<string> res = Evaluar(new object[] { 1, 115 }, new object[] { 1, 116 }, new object[] { 1, 130 });
            Assert.Equal(new[] { "", "EDAD_CANT: VERIFICAR EDAD CANTIDAD Y TIPO DE EDAD", "EDAD_CANT: VERIFICAR EDAD CANTIDAD Y TIPO DE EDAD" }, res);
        }
    }
}
