/*
 * Parses a creditor from a fixed-width line, including fiscal registrations, an optional bank
 * account and the main address, and renders inserts for the credor and inscricaoprodutorrural
 * tables. The layout depends on line length: lines of 295 characters or more carry bank data at
 * 273, which pushes the IBGE code to 295. A state registration starting with PR is moved to
 * numeroprodutor, which Wrap2SqlProdutorRural then writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    public class Credor : Pessoa
    {
        public IList<ContaCredor> contas = new List<ContaCredor>();
        public string numerobanco;
        public string numeroagencia;
        public string contacorrente;

        public string codigo = null;
        public string fax = null;
        public string tipoApropriacao = null;
        public string impostosnafonte;

        #region Pessoa Members

        public override void Ler(string linhaArquivo, string numero)
        {
            if (linhaArquivo == null)
                throw new InvalidOperationException("Não é possível ler credor com a linha: " + linhaArquivo);

            // Unlike Cliente, the code comes from the numero argument rather than from the line.
            codigo = numero;
            cgccpf = Utilidades.LerString(linhaArquivo, 8, 16);
            descricao = Utilidades.LerString(linhaArquivo, 24, 40);
            inscestadual = Utilidades.LerString(linhaArquivo, 179, 15);
            // After the move inscestadual is null, so later uses of it must allow for that.
            if (inscestadual.StartsWith("PR"))
            {
                numeroprodutor = inscestadual;
                inscestadual = null;
            }
            inscmunicipal = Utilidades.LerString(linhaArquivo, 194, 15);
            cartidentidade = Utilidades.LerString(linhaArquivo, 218, 13);
            inscinss = Utilidades.LerString(linhaArquivo, 231, 13);
            inscpis = Utilidades.LerString(linhaArquivo, 244, 13);
            fax = Utilidades.LerString(linhaArquivo, 209, 9);
            impostosnafonte = Utilidades.LerString(linhaArquivo, 257, 6);
            if (linhaArquivo.Length >= 295)
            {
                // Upper-case A and B are removed and the result trimmed; for example a read of
                // 12A3B gives 123.
                numerobanco = Utilidades.LerString(linhaArquivo, 273, 5).Replace("A", string.Empty).Replace("B", string.Empty).Trim();
                numeroagencia = Utilidades.LerString(linhaArquivo, 278, 5).Replace("A", string.Empty).Replace("B", string.Empty).Trim();
                contacorrente = Utilidades.LerString(linhaArquivo, 283, 12).Replace("A", string.Empty).Replace("B", string.Empty).Trim();
            }

            endereco = new Endereco();
            endereco.endereco = Utilidades.LerString(linhaArquivo, 79, 50).Replace("'", string.Empty);
            endereco.bairro = Utilidades.LerString(linhaArquivo, 129, 20).Replace("'", string.Empty);
            endereco.cidade = Utilidades.LerString(linhaArquivo, 149, 20).Replace("'", string.Empty);
            endereco.uf = Utilidades.LerString(linhaArquivo, 169, 2);
            endereco.cep = Utilidades.LerString(linhaArquivo, 171, 8);
            // Short lines have no bank block, so the IBGE code sits where the bank number would
            // otherwise be.
            if (linhaArquivo.Length >= 295)
                endereco.codigoIBGE = Utilidades.LerString(linhaArquivo, 295, 7);
            else
                endereco.codigoIBGE = Utilidades.LerString(linhaArquivo, 273, 7);

            // The read starts at the line's last position, so the appropriation type is taken from
            // the tail of the line whatever its length.
            tipoApropriacao = Utilidades.LerString(linhaArquivo, linhaArquivo.Length - 1, 2).Trim();
        }

        public override string Wrap2SqlNETi(int idPessoa, int? idCidade, int? idEstado, int idBanco)
        {
            StringBuilder retorno = new StringBuilder();
            retorno.Append("insert credor (").Append(
               "Codigo, EmpresaCredor, PessoaCredor, CategoriaCredor, NaturezaPadrao, banido, banco, agencia, conta"
            ).Append(") values (");
            retorno.Append(Utilidades.StrSql(this.codigo)).Append(",");
            retorno.Append(Utilidades.autoIdEmpresa).Append(",");
            retorno.Append(idPessoa).Append(",");
            retorno.Append(Utilidades.autoIdCategoriaCredor).Append(",");
            retorno.Append(Utilidades.autoIdNaturezaCredor).Append(",");
            // banido is always 0, and a bank id of zero or below is written as null.
            retorno.Append("0").Append(",");
            retorno.Append(idBanco > 0 ? idBanco.ToString() : "null").Append(",");
            retorno.Append(Utilidades.StrSql(numeroagencia)).Append(",");
            retorno.Append(Utilidades.StrSql(contacorrente)).Append(")");
            return retorno.ToString();
        }

        public string Wrap2SqlProdutorRural(int idCredor)
        {
            // A null numeroprodutor becomes an empty string, and each apostrophe is doubled to
            // keep the SQL literal intact.
            return string.Format("insert inscricaoprodutorrural (FornecedorCarvao, NumeroInscricao) values({0}, '{1}')",
                idCredor, (numeroprodutor ?? string.Empty).Replace("'", "''"));
        }

        #endregion
    }
}
