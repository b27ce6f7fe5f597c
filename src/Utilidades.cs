using System;
using ImportadorDadosD3.Properties;

namespace ImportadorDadosD3
{
    /// <summary>
    /// Reading of the fixed-width fields, SQL literals and the company values taken from the
    /// settings.
    /// </summary>
    public static class Utilidades
    {
        public static string codigoEmpresa = Settings.Default.CodigoEmpresa;
        public static string codigoEmpresaCt = Settings.Default.CodigoEmpresaCt;
        public static int autoIdEmpresa = Settings.Default.AutoIdEmpresa;
        public static int autoIdCategoriaCliente = Settings.Default.AutoIdCategoriaCliente;
        public static int autoIdNaturezaCliente = Settings.Default.AutoIdNaturezaCliente;
        public static int autoIdCategoriaCredor = Settings.Default.AutoIdCategoriaCredor;
        public static int autoIdNaturezaCredor = Settings.Default.AutoIdNaturezaCredor;
        public static int autoIdPais = Settings.Default.AutoIdPais;
        public static int autoIdFabricante = Settings.Default.AutoIdFabricante;
        public static int autoIdClassificacaoFiscal = Settings.Default.AutoIdClassificacaoFiscal;

        /// <summary>
        /// posicao counts from 0. The field is cut at the end of the line and trimmed; a field
        /// that starts at or past the end reads as an empty string.
        /// </summary>
        public static string LerString(string linha, int posicao, int tamanho)
        {
            if (posicao >= linha.Length) return string.Empty;
            return linha.Substring(posicao, Math.Min(tamanho, linha.Length - posicao)).Trim();
        }

        public static int LerInteiro(string linha, int posicao, int tamanho)
        {
            return LerInteiro(linha, posicao, tamanho, false);
        }

        /// <summary>
        /// A blank field reads 0. Text that is not a whole number throws, unless zeroSeInvalido
        /// is true, where it reads 0.
        /// </summary>
        public static int LerInteiro(string linha, int posicao, int tamanho, bool zeroSeInvalido)
        {
            string valor = LerString(linha, posicao, tamanho);
            int numero;
            if (int.TryParse(valor, out numero) || valor.Length == 0 || zeroSeInvalido) return numero;
            throw new FormatException("Valor não numérico: " + valor);
        }

        public static bool LerBoolean(string linha, int posicao, int tamanho)
        {
            return LerString(linha, posicao, tamanho).ToUpper() == "S";
        }

        public static string StrSql(string valor)
        {
            if (valor == null) return "null";
            return "'" + valor.Replace("'", "''") + "'";
        }

        public static string BoolSql(bool valor)
        {
            return valor ? "1" : "0";
        }
    }
}
