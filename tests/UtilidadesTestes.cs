/*
 * Checks the field readers and SQL literal helpers of Utilidades on short literal lines.
 */
using System;
using ImportadorDadosD3;
using Xunit;

namespace Testes
{
    public class UtilidadesTestes
    {
        [Fact]
        public void LerStringCortaNoFimDaLinhaETiraEspacos()
        {
            Assert.Equal("cd", Utilidades.LerString("ab cd ", 2, 10));
            // Position 4 equals the length of abcd, so the field starts at the end and reads
            // empty.
            Assert.Equal("", Utilidades.LerString("abcd", 4, 2));
            Assert.Equal("", Utilidades.LerString("abcd", 9, 2));
        }

        [Fact]
        public void LerInteiroBrancoEhZeroETextoSoComQuartoArgumento()
        {
            Assert.Equal(0, Utilidades.LerInteiro("06      ", 2, 6));
            Assert.Equal(110, Utilidades.LerInteiro("06000110", 2, 6));
            Assert.Throws<FormatException>(() => Utilidades.LerInteiro("0601X111", 2, 6));
            Assert.Equal(0, Utilidades.LerInteiro("0601X111", 2, 6, true));
        }

        [Fact]
        public void LerBooleanSoComS()
        {
            Assert.True(Utilidades.LerBoolean("xS", 1, 1));
            // ToUpper makes a lower-case s count as true.
            Assert.True(Utilidades.LerBoolean("xs", 1, 1));
            Assert.False(Utilidades.LerBoolean("xN", 1, 1));
        }

        [Fact]
        public void StrSqlNuloEAspas()
        {
            Assert.Equal("null", Utilidades.StrSql(null));
            // The inner quote is doubled and the value wrapped in quotes.
            Assert.Equal("'D''Avila'", Utilidades.StrSql("D'Avila"));
        }
    }
}
