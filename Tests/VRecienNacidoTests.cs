/*
 * Tests VRecienNacido's newborn check for period 2020 on records with six newborns of five fields
 * each. Each newborn is a complete one with a single field changed, and newborns past those given
 * are left empty. The tests fix the ranges of weight (400 to 5000), Apgar (0 to 10) and anomaly (1
 * or 2). They also check that an incomplete newborn gives one entry and that nothing after it in
 * the record is reported.
 */
using System.Collections.Generic;
using System.Linq;
using ValidacionRN;
using Xunit;

namespace Tests
{
    public class VRecienNacidoTests
    {
        static readonly string[] Campos = { "CONDNAC", "PESONAC", "SEXONAC", "APGRNAC", "ANCONG" };
        static readonly string[] Completo = { "1", "3200", "1", "9", "2" };
        static readonly string[] Vacio = { "", "", "", "", "" };

        /// <summary>
        /// Evaluates one record per list of newborns (six each, empty past the ones given) and
        /// returns each record's entries as "CAMPO: MENSAJE".
        /// </summary>
        static List<string> Evaluar(params string[][][] registros)
        {
            // Columns are grouped by newborn: the five fields with suffix 1, then those with
            // suffix 2, up to 6.
            string[] columnas = Enumerable.Range(1, 6).SelectMany(i => Campos.Select(c => c + i)).ToArray();
            // Newborns past those given are all-empty, so a record with one newborn still has
            // thirty columns.
            object[][] filas = registros.Select(nacidos => Enumerable.Range(0, 6).SelectMany(i => i < nacidos.Length ? nacidos[i] : Vacio).ToArray<object>()).ToArray();
            return Datos.PorRegistro(columnas, filas, rdr => string.Join(" | ", VRecienNacido.Evaluar(rdr, 2020).Select(e => e.Campo + ": " + e.Mensaje)));
        }

        static string[] Con(int campo, string valor)
        {
            // Cloning keeps the shared Completo array unchanged for other calls and tests.
            string[] nacido = (string[])Completo.Clone();
            nacido[campo] = valor;
            return nacido;
        }

        [Fact]
        public void Evaluar_DosNacidosCompletosPasanYUnPesoFueraDeRangoSeReporta()
        {
            List<string> res = Evaluar(new[] { Completo, Completo }, new[] { Completo, Con(1, "6000") });
            Assert.Equal("", res[0]);
            Assert.Equal("PESONAC2: VERIFICAR PESO 2 NACIMIENTO (EN GRAMOS) NO SE AJUSTA AL RANGO", res[1]);
        }

        [Fact]
        public void ElNacido1IncompletoReportaSuPrimerCampoFaltanteYSeDetiene()
        {
            string[] sinPesoNiSexo = Con(1, "0");
            sinPesoNiSexo[2] = "";
            // Empty CONDNAC1 is reported on CONDNAC1. Weight 0 with an empty sex is reported only
            // on PESONAC1, so 0 counts as missing and newborn 2's Apgar of 11 is never reached. An
            // empty ANCONG1 is reported on ANCONG1.
            List<string> res = Evaluar(new[] { Con(0, "") }, new[] { sinPesoNiSexo, Con(3, "11") }, new[] { Con(4, "") });
            Assert.Equal(new[] {
                "CONDNAC1: VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO 1)",
                "PESONAC1: VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO 1)",
                "ANCONG1: VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO 1)" }, res);
        }

        [Fact]
        public void UnNacidoPosteriorParcialSeReportaEnSuCondicionYSeDetiene()
        {
            string[] soloPeso = { "", "3000", "", "", "" };
            // A third newborn with only a weight is reported on CONDNAC3, and the fourth's Apgar
            // of 11 is not reported. A weight of 0 on newborn 2 is reported on CONDNAC2, not on
            // PESONAC2 as it is for newborn 1.
            List<string> res = Evaluar(new[] { Completo, Completo, soloPeso, Con(3, "11") }, new[] { Completo, Con(1, "0") });
            Assert.Equal("CONDNAC3: VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO 3)", res[0]);
            Assert.Equal("CONDNAC2: VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO 2)", res[1]);
        }

        [Fact]
        public void ValoresDePesoApgarYAnomalia()
        {
            // The first record holds only boundary values that pass; the second holds values just
            // outside, each reported on its newborn's numbered field.
            List<string> res = Evaluar(
                new[] { Con(1, "400"), Con(1, "5000"), Con(3, "0"), Con(3, "10"), Con(4, "1") },
                new[] { Con(1, "399"), Con(3, "11"), Con(3, "-1"), Con(4, "3") });
            Assert.Equal("", res[0]);
            Assert.Equal(new[] {
                "PESONAC1: VERIFICAR PESO 1 NACIMIENTO (EN GRAMOS) NO SE AJUSTA AL RANGO",
                "APGRNAC2: APGAR 2 NACIMIENTO NO SE AJUSTA AL RANGO",
                "APGRNAC3: APGAR 3 NACIMIENTO NO SE AJUSTA AL RANGO",
                "ANCONG4: ANOMALIA CONGENITA 4 NACIMIENTO VALOR NO PERMITIDO" }, res[1].Split(" | "));
        }
    }
}
