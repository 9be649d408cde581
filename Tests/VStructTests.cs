/*
 * Tests VStruct.ComprobarEstructura against the column lists in formatos.txt. Each line holds a
 * format's first period followed by its column names, separated by spaces. A period must accept
 * exactly the list of the format in force for it and reject every other; for example, 2023 still
 * takes the 2018 list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValidacionEstructura;
using Xunit;

namespace Tests
{
    public class VStructTests
    {
        /// <summary>The column list of each format, by the first period that uses it.</summary>
        static readonly Dictionary<int, List<string>> Formatos = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "formatos.txt"))
            .Select(l => l.Split(' ')).ToDictionary(l => Convert.ToInt32(l[0]), l => l.Skip(1).ToList());

        [Fact]
        public void ComprobarEstructura_LaListaDe2017CabeEn2017YNoEn2018()
        {
            Assert.True(VStruct.ComprobarEstructura(2017, Formatos[2017]));
            Assert.False(VStruct.ComprobarEstructura(2018, Formatos[2017]));
        }

        [Theory]
        [InlineData(2017, 2017)]
        [InlineData(2023, 2018)]
        [InlineData(2024, 2024)]
        [InlineData(2025, 2025)]
        public void CadaPeriodoAceptaSoloSuFormato(int periodo, int formato)
        {
            foreach (int otro in Formatos.Keys)
            {
                // Comparing with every format also proves that a period never accepts two
                // different lists.
                Assert.Equal(otro == formato, VStruct.ComprobarEstructura(periodo, Formatos[otro]));
            }
        }

        [Fact]
        public void UnaListaVaciaNoCabe()
        {
            Assert.False(VStruct.ComprobarEstructura(2017, new List<string>()));
        }
    }
}
