/*
 * Runs each import end to end against the database in Settings.Default.StringConexao. A test
 * writes a fixed-width or XML file to a temporary path and calls the Form1 import method directly.
 * It then checks the returned message and the rows read back with Consultar. The constructor
 * truncates every table an import writes to; the lookup tables are left as loaded. Two tests check
 * that an error midway through a file leaves none of its rows behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ImportadorDadosD3;
using ImportadorDadosD3.Properties;
using MySqlConnector;
using Xunit;

namespace Testes
{
    /// <summary>
    /// The imports as the main window's buttons run them, against stubs/banco.sql. Each test
    /// starts from empty tables.
    /// </summary>
    public class ImportacaoTestes : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the constructor and Dispose run around
        /// every test with a new window and file.
        /// </summary>
        private readonly Form1 form = new Form1();
        /// <summary>
        /// GetTempFileName creates an empty file; each test overwrites it and Dispose deletes it.
        /// </summary>
        private readonly string arquivo = Path.GetTempFileName();

        public ImportacaoTestes()
        {
            // Truncating also resets auto-increment, which expected ids and codes such as 1 and 2
            // rely on.
            foreach (string tabela in new[] { "endereco", "pessoa", "cliente", "credor", "inscricaoprodutorrural",
                "telefone", "contacliente", "contacredor", "material", "DadoComercialProduto" })
                Consultar("truncate table " + tabela);
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(arquivo);
        }

        /// <summary>Each row of the result, its columns joined by "|".</summary>
        private static List<string> Consultar(string sql)
        {
            List<string> linhas = new List<string>();
            using (MySqlConnection conexao = new MySqlConnection(Settings.Default.StringConexao))
            {
                conexao.Open();
                using (MySqlDataReader reader = new MySqlCommand(sql, conexao).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string[] colunas = new string[reader.FieldCount];
                        for (int i = 0; i < colunas.Length; i++)
                            colunas[i] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                        linhas.Add(string.Join("|", colunas));
                    }
                }
            }
            return linhas;
        }

        private static string Contato(string nome)
        {
            // A 122-character 02 record with the name at 2, area code 41 at 42 and the number at
            // 46.
            return LeituraTestes.Linha(122, 0, "02", 2, nome, 42, "41", 46, "32220000");
        }

        [Fact]
        public void ImportaClientes()
        {
            File.WriteAllLines(arquivo, new[] {
                LeituraTestes.Linha(328, 0, "01", 2, "000001", 8, "12345678901", 24, "Cliente Um", 84, "Rua A", 154, "SAO PAULO",
                    174, "SP", 226, "Rua Cobranca", 267, "CURITIBA", 286, "PR", 308, "S", 321, "3550308"),
                Contato("Joao"),
                Contato("Maria"),
                "06011111000110100001040104202",
                "",
                "06AD020000",
                LeituraTestes.Linha(328, 0, "01", 2, "000002", 8, "12345678000199", 24, "Cliente Dois", 154, "CAMPINAS", 174, "SP") });

            Assert.Equal("2 clientes importados", form.ImportarClientes(arquivo));
            // The second client has no billing address, so it shows null and empty ids there; its
            // city is found by name and state.
            Assert.Equal(new[] { "CLIENTE UM|Cliente Um|F|000001|1|1|Rua Cobranca|2|2|1|1", "CLIENTE DOIS|Cliente Dois|J|000002|3|1|null|||1|0" },
                Consultar("select p.Nome, p.razaosocial, p.Tipo, c.CodigoCliente, e.Cidade, e.EstadoEndereco, ifnull(c.logradourocobrancavelho, 'null'), " +
                    "c.cidadecobrancavelho, c.estadocobrancavelho, c.DataCadastro = curdate(), c.icmcliente " +
                    "from cliente c join pessoa p on p.id = c.PessoaCliente join endereco e on e.id = p.EnderecoPessoa order by c.id"));
            // Both contacts belong to client one because they follow its 01 record.
            Assert.Equal(new[] { "Joao|41|32220000|000001", "Maria|41|32220000|000001" },
                Consultar("select t.contato, t.ddd, t.Numero, c.CodigoCliente from telefone t join cliente c on c.PessoaCliente = t.PessoaTelefone order by t.id"));
            Assert.Equal(new[] { "1|2|0|01|000001", "3||1|01|000001" },
                Consultar("select k.CodigoConta, k.ContaReceita, k.Adiantamento, k.FiltroEmpresaNormal, c.CodigoCliente " +
                    "from contacliente k join cliente c on c.id = k.CodigoCliente order by k.id"));
        }

        [Fact]
        public void ImportaCredores()
        {
            File.WriteAllLines(arquivo, new[] {
                LeituraTestes.Linha(303, 0, "01", 8, "12345678000199", 24, "Credor Um", 149, "CURITIBA", 169, "PR", 179, "PR123456",
                    273, "001", 278, "1234", 283, "56789", 295, "4106902", 302, "D"),
                Contato("Ana"),
                "06011111" + "1040000001" + "2000000002",
                LeituraTestes.Linha(281, 0, "01", 8, "12345678901", 24, "Credor Dois", 149, "CAMPINAS", 169, "SP", 280, "C"),
                "06000110" });

            Assert.Equal("2 credores importados", form.ImportarCredores(arquivo));
            // Credor Um's state registration is empty because its long line holds the producer
            // number at that position.
            Assert.Equal(new[] { "1|CREDOR UM||1|1234|56789|2|2", "2|CREDOR DOIS|||||3|1" },
                Consultar("select c.Codigo, p.Nome, p.inscrestadual, c.banco, c.agencia, c.conta, e.Cidade, e.EstadoEndereco " +
                    "from credor c join pessoa p on p.id = c.PessoaCredor join endereco e on e.id = p.EnderecoPessoa order by c.id"));
            Assert.Equal(new[] { "PR123456|1" },
                Consultar("select i.NumeroInscricao, c.Codigo from inscricaoprodutorrural i join credor c on c.id = i.FornecedorCarvao"));
            Assert.Equal(new[] { "Ana|1" },
                Consultar("select t.contato, c.Codigo from telefone t join credor c on c.PessoaCredor = t.PessoaTelefone"));
            Assert.Equal(new[] { "1|1|000001|2|000002|D|1", "2|||||C|2" },
                Consultar("select k.CodigoConta, k.HistoricoApropriacao, k.ComplementoApropriacao, k.HistoricoBaixa, k.ComplementoBaixa, " +
                    "k.Contabilizacao, c.Codigo from contacredor k join credor c on c.id = k.CodigoCredor order by k.id"));
        }

        [Fact]
        public void ErroDeLinhaNaoGravaNadaDoArquivo()
        {
            File.WriteAllLines(arquivo, new[] {
                LeituraTestes.Linha(328, 0, "01", 2, "000001", 24, "Cliente Um"),
                "06011111000110",
                LeituraTestes.Linha(328, 0, "01", 2, "000002", 24, "Cliente Dois"),
                "02Curto" });

            Assert.StartsWith("Linha 4: Linha inválida para contato", form.ImportarClientes(arquivo));
            Assert.Equal(new[] { "0|0|0" }, Consultar("select (select count(*) from endereco), (select count(*) from pessoa), (select count(*) from contacliente)"));

            File.WriteAllLines(arquivo, new[] { LeituraTestes.Linha(328, 0, "01", 2, "000003") });
            Assert.Equal("Linha 1: Campo obrigatório: nome", form.ImportarClientes(arquivo));
        }

        [Fact]
        public void ImportaMateriais()
        {
            File.WriteAllText(arquivo, @"<?xml version=""1.0""?>
<materiais>
  <material>
    <codigo>M1</codigo>
    <descricao>Parafuso sextavado</descricao>
    <abreviatura>Paraf</abreviatura>
    <unidadeestoque>UN</unidadeestoque>
    <unidadecompra>CX</unidadecompra>
    <conversorunidade>12</conversorunidade>
    <desconhecido><codigo>X</codigo></desconhecido>
    <sittributaria>040</sittributaria>
    <unidvenda>KG</unidvenda>
    <precovenda>12.345</precovenda>
    <pesobruto>1.5</pesobruto>
  </material>
  <material><codigo>M2</codigo><descricao>Porca</descricao><abreviatura>Pc</abreviatura><unidadeestoque>KG</unidadeestoque><unidadecompra>KG</unidadecompra></material>
</materiais>");

            Assert.Equal("2 materiais importados", form.ImportarMateriais(arquivo));
            // Abbreviation and description come back upper-case; M2 has no conversorunidade, so
            // its factor is 0.
            Assert.Equal(new[] { "1|M1|PARAF|PARAFUSO SEXTAVADO|3|1|12.0000", "2|M2|PC|PORCA|2|2|0.0000" },
                Consultar("select id, Codigo, Abreviatura, Descricao, UnidadeCompra, UnidadeEstoque, FatorConversao from material order by id"));
            // Only M1 has commercial fields, so there is one row; 12.345 is stored as 12.3500.
            Assert.Equal(new[] { "01|1|12.3500|1.5000|2|2" },
                Consultar("select FiltroEmpresa, ProdutoDado, PrecoVenda, PesoBruto, SituacaoTributariaA, UnidadeVenda from DadoComercialProduto"));
        }

        [Fact]
        public void MaterialSemAbreviaturaNaoGravaNadaDoArquivo()
        {
            File.WriteAllText(arquivo, "<materiais>\n<material><codigo>M1</codigo><descricao>A</descricao><abreviatura>A</abreviatura></material>\n" +
                "<material><codigo>M2</codigo><descricao>B</descricao>\n</material>\n</materiais>");

            Assert.StartsWith("Linha 4: ", form.ImportarMateriais(arquivo));
            Assert.Equal(new[] { "0" }, Consultar("select count(*) from material"));
        }
    }
}
