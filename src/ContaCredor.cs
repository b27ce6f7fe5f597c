/*
 * Holds one creditor account with its history codes and complements, read from a fixed-width line,
 * and renders the insert for the contacredor table. Ler fills account, history and complement
 * fields; LerAd can afterwards mark the record as an advance and replace the account code. The
 * insert takes resolved ids from the caller and the company filter codes from Utilidades.
 */
using System;
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    public class ContaCredor
    {
        public int codigoConta = 0;
        public int codigoConta2 = 0;
        public string codigoHistorico1 = null;
        public string codigoHistorico2 = null;
        public string complemento1 = null;
        public string complemento2 = null;
        public bool adiantamento = false;

        public void Ler(string linhaArquivo)
        {
            if (linhaArquivo == null)
                throw new InvalidOperationException("Não é possível ler conta de credor com a linha: " + linhaArquivo);

            // The line holds five contiguous fields from position 2: account (6), history 1 (4),
            // complement 1 (6), history 2 (4), complement 2 (6), so 2+6=8, 8+4=12, 12+6=18,
            // 18+4=22 and the last field ends before 28.
            codigoConta = Utilidades.LerInteiro(linhaArquivo, 2, 6);

            // Reset on every read; only the client account reads a second code.
            codigoConta2 = 0;
            codigoHistorico1 = Utilidades.LerString(linhaArquivo, 8, 4);
            codigoHistorico2 = Utilidades.LerString(linhaArquivo, 18, 4);
            complemento1 = Utilidades.LerString(linhaArquivo, 12, 6);
            complemento2 = Utilidades.LerString(linhaArquivo, 22, 6);
        }

        public void LerAd(string linhaArquivo)
        {
            if (linhaArquivo == null)
                throw new InvalidOperationException("Não é possível ler conta de credor com a linha: " + linhaArquivo);

            string verificacao = Utilidades.LerString(linhaArquivo, 2, 2);
            if (verificacao.ToUpper() == "AD")
            {
                adiantamento = true;
                codigoConta = Utilidades.LerInteiro(linhaArquivo, 4, 6);
            }
        }

        public string Wrap2SqlNETi(int idCredor, int idConta1, int idHistorico1, int idHistorico2, string tipoApropriacao)
        {
            StringBuilder retorno = new StringBuilder();
            retorno.Append("insert contacredor (");
            retorno.Append("CodigoCredor, CodigoConta, ContaDebito, Adiantamento,");
            retorno.Append("HistoricoApropriacao, ComplementoApropriacao, HistoricoBaixa, ComplementoBaixa,");
            retorno.Append("FiltroEmpresaContabil, FiltroEmpresaNormal, Contabilizacao) values (");

            retorno.Append(idCredor).Append(",");

            if (idConta1 > 0)
                retorno.Append(idConta1).Append(",");
            else
                retorno.Append("null").Append(",");

            // ContaDebito is always written as null; the eleven values line up with the eleven
            // columns by position.
            retorno.Append("null").Append(",");
            retorno.Append(Utilidades.BoolSql(adiantamento)).Append(",");
            if (idHistorico1 > 0)
                retorno.Append(idHistorico1).Append(",");
            else
                retorno.Append("null").Append(",");

            retorno.Append(Utilidades.StrSql(complemento1)).Append(",");
            if (idHistorico2 > 0)
                retorno.Append(idHistorico2).Append(",");
            else
                retorno.Append("null").Append(",");
            
            retorno.Append(Utilidades.StrSql(complemento2)).Append(",");
            retorno.Append(Utilidades.StrSql(Utilidades.codigoEmpresaCt)).Append(",");
            retorno.Append(Utilidades.StrSql(Utilidades.codigoEmpresa)).Append(",");
            // Contabilizacao receives the caller's tipoApropriacao as a quoted string.
            retorno.Append(Utilidades.StrSql(tipoApropriacao)).Append(")");

            return retorno.ToString();
        }
    }
}
