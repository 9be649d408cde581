/*
 * Tests Vsex.Evaluar with and without a period. Codes are matched by value, so 02 passes like 2.
 * Code 9 is allowed in 2017 but not from 2018, and 1 is allowed in 2025. Null and DBNull give the
 * no-information message in both forms, not the not-allowed message.
 */
using System;
using ValidacionSexo;
using Xunit;

namespace Tests
{
    public class VsexTests
    {
        [Fact]
        public void Evaluar_UnCodigoPermitidoPasaYOtroNo()
        {
            Assert.True(Vsex.Evaluar("2").Correcto);
            Assert.True(Vsex.Evaluar("02", 2020).Correcto);
            Vsex sexo = Vsex.Evaluar("4");
            Assert.False(sexo.Correcto);
            Assert.Equal("VALOR NO PERMITIDO EN VARIABLE SEXO", sexo.Mensaje);
        }

        [Theory]
        [InlineData("9", 2017, true)]
        [InlineData("9", 2018, false)]
        [InlineData("1", 2025, true)]
        [InlineData("9", 2025, false)]
        public void LosCodigosDependenDelPeriodo(string codigo, int periodo, bool correcto)
        {
            Assert.Equal(correcto, Vsex.Evaluar(codigo, periodo).Correcto);
        }

        [Fact]
        public void UnValorVacioEsSinInformacion()
        {
            foreach (object vacio in new object[] { null, DBNull.Value })
            {
                Assert.Equal("VARIABLE SEXO SIN INFORMACION", Vsex.Evaluar(vacio).Mensaje);
                Assert.Equal("VARIABLE SEXO SIN INFORMACION", Vsex.Evaluar(vacio, 2020).Mensaje);
            }
        }
    }
}
