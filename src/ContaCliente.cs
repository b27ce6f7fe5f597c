/*
 * Holds one client account pairing read from a fixed-width line, optionally marked as an advance
 * by a second line, and renders the insert for the contacliente table. Ler fills the two account
 * codes; LerAd, when its line carries AD at position 2, sets the advance flag and overwrites the
 * first code, so calling it after Ler replaces what Ler read. The history and complement fields
 * are never set by this class and are written as they stand.
 */
using System;
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    public class ContaCliente
    {
        public int codigoConta = 0;
        public int codigoConta2 = 0;
        public string codigoHistorico1 = null;
        public string codigoHistorico2 = null;
        public string complemento1 = null;
        public string complemento2 = null;
        public bool adiantamento = false;

        //Ex.: 06011111000110100001040104202
        //Código do cliente = 06
        //Conta de Receita = 011111
        //Conta de Caixa = 000110
        //Código de Histórico p/ geração = 1040
        //Código de Histórico p/ recebimento = 1040
        //Complemento p/ Histórico de geração = 202
        public void Ler(string linhaArquivo)
        {
            // Unlike the other readers, this one also rejects lines longer than 221 characters.
            if (linhaArquivo == null || linhaArquivo.Length > 221)
                throw new InvalidOperationException("Não é possível ler conta de credor com a linha: " + linhaArquivo);

            // Only the two six-character account fields are read; the history and complement parts
            // shown in the example stay unread.
            codigoConta = Utilidades.LerInteiro(linhaArquivo, 2, 6, true);
            codigoConta2 = Utilidades.LerInteiro(linhaArquivo, 8, 6, true);
        }

        public void LerAd(string linhaArquivo)
        {
            if (linhaArquivo == null)
                throw new InvalidOperationException("Não é possível ler conta de credor com a linha: " + linhaArquivo);

            string verificacao = Utilidades.LerString(linhaArquivo, 2, 2);
            // The comparison upper-cases the read text, so ad also matches; any other prefix
            // leaves the object unchanged.
            if (verificacao.ToUpper() == "AD")
            {
                adiantamento = true;
                codigoConta = Utilidades.LerInteiro(linhaArquivo, 4, 6);
            }
        }

        public string Wrap2SqlNETi(int idCliente, int idConta1, int idConta2, int idHistorico1, int idHistorico2)
        {
            StringBuilder retorno = new StringBuilder();
            retorno.Append("insert contacliente (");
            retorno.Append("CodigoCliente, CodigoConta, ContaReceita, Adiantamento,");
            retorno.Append("HistoricoApropriacao, ComplementoApropriacao, HistoricoBaixa, ComplementoBaixa,");
            retorno.Append("FiltroEmpresaContabil, FiltroEmpresaNormal) values (");

            retorno.Append(idCliente).Append(",");
            // An id of zero or below counts as unresolved and becomes null; the same rule applies
            // to the second account and to both history ids.
            if (idConta1 > 0)
                retorno.Append(idConta1).Append(",");
            else
                retorno.Append("null").Append(",");

            if (idConta2 > 0)
                retorno.Append(idConta2).Append(",");
            else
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
            retorno.Append(Utilidades.StrSql(Utilidades.codigoEmpresa)).Append(")");
            return retorno.ToString();
        }
    }
}
