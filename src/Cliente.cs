/*
 * Parses one fixed-width client line into a Cliente with a main address and an optional billing
 * address, then renders the SQL insert for the cliente table. Ler must run before Wrap2SqlNETi,
 * because the insert reads only the fields Ler filled. The Pessoa fields (document number, name,
 * registrations, main address) are set alongside the client-only tax and collection flags. The
 * billing block in the insert branches on whether Ler kept a billing address. Fixed ids for
 * company, category and nature come from Utilidades rather than from the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    /// <summary>
    /// Client read from a single line; cgccpf, descricao, inscestadual, cartidentidade and endereco
    /// are inherited members that Ler fills together with the fields declared here.
    /// </summary>
    public class Cliente : Pessoa
    {
        public IList<ContaCliente> contas = new List<ContaCliente>();
        /// <summary>
        /// Stays null until Ler runs, and Ler can set it back to null; Wrap2SqlNETi chooses its
        /// billing branch on that null.
        /// </summary>
        public Endereco enderecoCobranca = null;

        public string codigo = null;
        public string fax = null;
        public string codigosuframa = null;
        /// <summary>
        /// Each tax and collection flag comes from a single-character column through
        /// Utilidades.LerBoolean and is written back through Utilidades.BoolSql.
        /// </summary>
        public bool icms = false;
        public bool ipi = false;
        public bool retemiss = false;
        public bool substituicaotributaria = false;

        public string instrucoesbancarias = null;
        public bool protestartitulos = false;
        public bool cobrarjuros = false;
        public bool cobrancaduvidosa = false;

        #region Pessoa Members

        //A       Código Cliente(6)      colunas: 02~07
        //B       CNPJ/CPF(16)           colunas: 08~23
        //C       Razão social(40)       colunas: 24~63
        //D       Endereco(50)           colunas: 84~133
        //E       Bairro(20)             colunas: 134~153
        //F       Cidade(20)             colunas: 154~173
        //G       estado(2)              colunas: 174~175
        //H       CEP(8)                 colunas: 176~183
        //I       Caixa Postal(5)        colunas: 184~188
        //J       I.Est(15)              colunas: 189~203
        //L       Fax(10)                colunas: 205~214
        //N       Cart ident             colunas: 214~226

        public override void Ler(string linhaArquivo, string numero)
        {
            // Only a null line is rejected; a short line is handed to the Utilidades readers as it
            // is.
            if (linhaArquivo == null)
                throw new InvalidOperationException("Não é possível ler credor com a linha: " + linhaArquivo);

            // Start and length for the code, document number and name match the column table above
            // (2/6 for 02~07, 8/16 for 08~23, 24/40 for 24~63); later reads go past the table, up
            // to position 321.
            codigo = Utilidades.LerString(linhaArquivo, 2, 6);
            cgccpf = Utilidades.LerString(linhaArquivo, 8, 16);
            descricao = Utilidades.LerString(linhaArquivo, 24, 40);
            inscestadual = Utilidades.LerString(linhaArquivo, 189, 15);
            cartidentidade = Utilidades.LerString(linhaArquivo, 213, 13);
            fax = Utilidades.LerString(linhaArquivo, 204, 9);
            // The Suframa code, the four tax flags and the three collection flags sit in a block
            // after the billing address, starting at position 298.
            codigosuframa = Utilidades.LerString(linhaArquivo, 298, 10);
            icms = Utilidades.LerBoolean(linhaArquivo, 308, 1);
            ipi = Utilidades.LerBoolean(linhaArquivo, 309, 1);
            retemiss = Utilidades.LerBoolean(linhaArquivo, 310, 1);
            substituicaotributaria = Utilidades.LerBoolean(linhaArquivo, 311, 1);
            protestartitulos = Utilidades.LerBoolean(linhaArquivo, 318, 1);
            cobrarjuros = Utilidades.LerBoolean(linhaArquivo, 319, 1);
            cobrancaduvidosa = Utilidades.LerBoolean(linhaArquivo, 320, 1);

            endereco = new Endereco();
            // Apostrophes are stripped from street, district and city, while state, postal code
            // and P.O. box are kept as read.
            endereco.endereco = Utilidades.LerString(linhaArquivo, 84, 50).Replace("'", string.Empty);
            endereco.bairro = Utilidades.LerString(linhaArquivo, 134, 20).Replace("'", string.Empty);
            endereco.cidade = Utilidades.LerString(linhaArquivo, 154, 20).Replace("'", string.Empty);
            endereco.uf = Utilidades.LerString(linhaArquivo, 174, 2);
            endereco.cep = Utilidades.LerString(linhaArquivo, 176, 8);
            endereco.caixapostal = Utilidades.LerString(linhaArquivo, 184, 5);
            // Only the main address gets an IBGE city code, read at 321; the billing address has
            // none.
            endereco.codigoIBGE = Utilidades.LerString(linhaArquivo, 321, 7);

            enderecoCobranca = new Endereco();
            // Billing fields are shorter than the main ones (30, 11 and 11 characters against 50,
            // 20 and 20) and carry no P.O. box.
            enderecoCobranca.endereco = Utilidades.LerString(linhaArquivo, 226, 30).Replace("'", string.Empty);
            enderecoCobranca.bairro = Utilidades.LerString(linhaArquivo, 256, 11).Replace("'", string.Empty);
            enderecoCobranca.cidade = Utilidades.LerString(linhaArquivo, 267, 11).Replace("'", string.Empty);
            enderecoCobranca.cep = Utilidades.LerString(linhaArquivo, 278, 8);
            enderecoCobranca.uf = Utilidades.LerString(linhaArquivo, 286, 2);
            // The billing address is dropped only when its street came back blank. In that case all
            // eight billing columns are written as null.
            if (enderecoCobranca.endereco.Length == 0) enderecoCobranca = null;
        }

        public override string Wrap2SqlNETi(int idPessoa, int? idCidadeCobranca, int? idEstadoCobranca, int idBanco)
        {
            StringBuilder retorno = new StringBuilder();
            // Columns and values are matched only by position, 23 of each, so adding or moving a
            // column means changing the value appends below in the same place.
            retorno.Append("insert cliente (").Append(
                "CodigoCliente, EmpresaCliente, PessoaCliente, CategoriaClienteCliente, NaturezaCliente, "
            ).Append("logradourocobrancavelho, numerocobrancavelho, complementocobrancavelho, bairrocobrancavelho, cepcobrancavelho,"
            ).Append("cidadecobrancavelho, estadocobrancavelho, paiscobrancavelho, DataCadastro,"
            ).Append("LocalEmissaoDocumento, icmcliente, ipicliente, codigosuframaobsoleto, protestartitulos,"
            ).Append("cobrarjuros, substituicaotributaria, cobrancaduvidosa, retemiss"
            ).Append(") values (");
            retorno.Append(Utilidades.StrSql(codigo)).Append(",");
            retorno.Append(Utilidades.autoIdEmpresa).Append(",");
            retorno.Append(idPessoa).Append(",");
            retorno.Append(Utilidades.autoIdCategoriaCliente).Append(",");
            retorno.Append(Utilidades.autoIdNaturezaCliente).Append(",");

            // Both branches append exactly eight values so the column count stays aligned; with
            // billing present, number, complement and country are still null, and city and state
            // come from the caller's ids.
            if (enderecoCobranca != null)
            {
                retorno.Append(Utilidades.StrSql(enderecoCobranca.endereco)).Append(",");
                retorno.Append("null").Append(",");
                retorno.Append("null").Append(",");
                retorno.Append(Utilidades.StrSql(enderecoCobranca.bairro)).Append(",");
                retorno.Append(Utilidades.StrSql(enderecoCobranca.cep)).Append(",");
                // A missing id is written as the SQL literal null.
                retorno.Append(idCidadeCobranca.HasValue ? idCidadeCobranca.ToString() : "null").Append(",");
                retorno.Append(idEstadoCobranca.HasValue ? idEstadoCobranca.ToString() : "null").Append(",");
                retorno.Append("null").Append(",");
            }
            else
            {
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
                retorno.Append("null,");
            }

            // The registration date is the machine's current day as a quoted yyyy-MM-dd literal,
            // not a value from the file.
            retorno.Append("'").Append(DateTime.Today.ToString("yyyy-MM-dd")).Append("'").Append(",");
            // LocalEmissaoDocumento is fixed to 'E' for every client.
            retorno.Append("'E',");
            retorno.Append(Utilidades.BoolSql(icms)).Append(",");
            retorno.Append(Utilidades.BoolSql(ipi)).Append(",");
            retorno.Append(Utilidades.StrSql(codigosuframa)).Append(",");
            retorno.Append(Utilidades.BoolSql(protestartitulos)).Append(",");
            retorno.Append(Utilidades.BoolSql(cobrarjuros)).Append(",");
            retorno.Append(Utilidades.BoolSql(substituicaotributaria)).Append(",");
            retorno.Append(Utilidades.BoolSql(cobrancaduvidosa)).Append(",");
            retorno.Append(Utilidades.BoolSql(retemiss));
            retorno.Append(")");

            return retorno.ToString();
        }
        #endregion
    }
}
