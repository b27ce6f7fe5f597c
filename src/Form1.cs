/*
 * Imports three kinds of file into the database from the window. A button picks a file, and
 * Importar opens a connection and transaction held in the conexao and transacao fields. The file's
 * reader parses it and hands each finished record to a Gravar method. The Gravar methods insert
 * rows through Inserir and find foreign ids through BuscarId, and the outcome is appended to the
 * log box. Person files are fixed-width text keyed by a two-character record type; material files
 * are XML. Inserir and BuscarId work only inside the delegate Importar runs, since only then are
 * both fields open.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ImportadorDadosD3.Properties;
using MySqlConnector;

namespace ImportadorDadosD3
{
    /// <summary>
    /// The main window: each button imports one file into the target database, in one
    /// transaction, and writes what it did into the log box.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared by Inserir and BuscarId so that every command of one import joins the same
        /// transaction; each Importar call sets both anew.
        /// </summary>
        private MySqlConnection conexao = null;
        private MySqlTransaction transacao = null;
        /// <summary>
        /// The line being read, counted from 1 for person files and as XmlTextReader reports it for
        /// XML; only Importar's error message reads it.
        /// </summary>
        private int linha = 0;

        public Form1()
        {
            InitializeComponent();
        }

        private void botaoClientes_Click(object sender, EventArgs e)
        {
            Executar(ImportarClientes);
        }

        private void botaoCredores_Click(object sender, EventArgs e)
        {
            Executar(ImportarCredores);
        }

        private void botaoMateriais_Click(object sender, EventArgs e)
        {
            Executar(ImportarMateriais);
        }

        /// <summary>
        /// The import runs on the UI thread, so the window does not respond until it ends; a
        /// cancelled dialog runs nothing and logs nothing.
        /// </summary>
        private void Executar(Func<string, string> importacao)
        {
            using (OpenFileDialog dialogo = new OpenFileDialog())
            {
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                    textoLog.AppendText(importacao(dialogo.FileName) + Environment.NewLine);
            }
        }

        /// <summary>
        /// The tests call these directly with a path, without the dialog. Clientes and credores
        /// share one reader, and the factory decides what each 01 record becomes.
        /// </summary>
        internal string ImportarClientes(string arquivo)
        {
            return Importar("clientes", delegate { return LerPessoas(arquivo, () => new Cliente()); });
        }

        internal string ImportarCredores(string arquivo)
        {
            return Importar("credores", delegate { return LerPessoas(arquivo, () => new Credor()); });
        }

        internal string ImportarMateriais(string arquivo)
        {
            return Importar("materiais", delegate { return LerMateriais(arquivo); });
        }

        /// <summary>
        /// Runs one import in one transaction: the whole file is written, or, at the first error,
        /// nothing of it, and the message gives the line being read.
        /// </summary>
        private string Importar(string nome, Func<int> importacao)
        {
            linha = 0;
            try
            {
                using (conexao = new MySqlConnection(Settings.Default.StringConexao))
                {
                    conexao.Open();
                    transacao = conexao.BeginTransaction();
                    // If the delegate throws, Commit is never reached and the using disposes the
                    // connection with the transaction still open, so MySQL discards every row
                    // written so far.
                    int quantidade = importacao();
                    transacao.Commit();
                    return quantidade + " " + nome + " importados";
                }
            }
            catch (Exception ex)
            {
                return "Linha " + linha + ": " + ex.Message;
            }
        }

        private int Inserir(string sql)
        {
            using (MySqlCommand comando = new MySqlCommand(sql, conexao, transacao))
            {
                comando.ExecuteNonQuery();
                // The auto-increment id of the row just inserted; the Gravar methods pass it on as
                // the foreign key of the rows that follow.
                return (int)comando.LastInsertedId;
            }
        }

        private int BuscarId(string sql, params object[] valores)
        {
            using (MySqlCommand comando = new MySqlCommand(sql, conexao, transacao))
            {
                // Values bind by position to @p0, @p1 and so on, so each query's placeholders must
                // be numbered in the order of the arguments.
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                object id = comando.ExecuteScalar();
                // No row gives 0, which callers treat as not found: BuscarEstado and BuscarCidade
                // turn it into null, and the others pass 0 on as the id.
                return id == null ? 0 : Convert.ToInt32(id);
            }
        }

        private int LerPessoas(string arquivo, Func<Pessoa> novaPessoa)
        {
            Pessoa pessoa = null;
            int quantidade = 0;
            foreach (string texto in File.ReadLines(arquivo, Encoding.Default))
            {
                // Counted before the switch, so blank lines and records of other types still
                // advance the number reported on error.
                linha++;
                switch (Utilidades.LerString(texto, 0, 2))
                {
                    case "01":
                        // A person is written only when the next 01 or the end of the file
                        // arrives, so its 02 and 06 records must follow it. A failure while
                        // writing it therefore names the next 01's line, or the last line.
                        if (pessoa != null) GravarPessoa(pessoa);
                        pessoa = novaPessoa();
                        // Incremented before Ler, so the first person gets "1" and the second "2",
                        // which the credor test sees as Codigo 1 and 2.
                        quantidade++;
                        pessoa.Ler(texto, quantidade.ToString());
                        break;
                    case "02":
                        Contato contato = new Contato();
                        contato.Ler(texto);
                        contato.pessoa = pessoa;
                        pessoa.contatos.Add(contato);
                        break;
                    case "06":
                        if (pessoa is Cliente)
                        {
                            ContaCliente conta = new ContaCliente();
                            // Ler is skipped when LerAd marks an advance line such as 06AD020000,
                            // whose account code LerAd has already read.
                            conta.LerAd(texto);
                            if (!conta.adiantamento) conta.Ler(texto);
                            ((Cliente)pessoa).contas.Add(conta);
                        }
                        else
                        {
                            ContaCredor conta = new ContaCredor();
                            conta.LerAd(texto);
                            if (!conta.adiantamento) conta.Ler(texto);
                            ((Credor)pessoa).contas.Add(conta);
                        }
                        break;
                }
            }
            if (pessoa != null) GravarPessoa(pessoa);
            return quantidade;
        }

        private void GravarPessoa(Pessoa pessoa)
        {
            // The state comes before the city because the lookup by name needs the state id. Then
            // come address, then person, each insert's id feeding the next.
            int? idEstado = BuscarEstado(pessoa.endereco);
            int? idCidade = BuscarCidade(pessoa.endereco, idEstado);
            int idEndereco = Inserir(pessoa.endereco.Wrap2SqlNETi(idCidade, idEstado));
            int idPessoa = Inserir(pessoa.WrapPessoa2SqlNETi(idEndereco));
            Cliente cliente = pessoa as Cliente;
            Credor credor = pessoa as Credor;
            int id;
            if (cliente != null)
            {
                Endereco cobranca = cliente.enderecoCobranca;
                // A client without a billing address gets null for both ids.
                idEstado = cobranca == null ? null : BuscarEstado(cobranca);
                idCidade = cobranca == null ? null : BuscarCidade(cobranca, idEstado);
                id = Inserir(cliente.Wrap2SqlNETi(idPessoa, idCidade, idEstado, 0));
            }
            else
            {
                // The credor row reuses the main address ids and takes the bank id found by
                // number, 0 when no bank matches.
                id = Inserir(credor.Wrap2SqlNETi(idPessoa, idCidade, idEstado, BuscarId("select id from banco where numero = @p0", credor.numerobanco)));
                // Needs the credor id, so it must come after the credor insert.
                if (!string.IsNullOrEmpty(credor.numeroprodutor)) Inserir(credor.Wrap2SqlProdutorRural(id));
            }
            foreach (Contato contato in pessoa.contatos)
                Inserir(contato.Wrap2SqlNETi(idPessoa));
            if (cliente != null)
            {
                // Account and history codes are looked up per account; a code with no row goes in
                // as id 0.
                foreach (ContaCliente conta in cliente.contas)
                    Inserir(conta.Wrap2SqlNETi(id, BuscarConta(conta.codigoConta), BuscarConta(conta.codigoConta2),
                        BuscarHistorico(conta.codigoHistorico1), BuscarHistorico(conta.codigoHistorico2)));
            }
            else
            {
                foreach (ContaCredor conta in credor.contas)
                    Inserir(conta.Wrap2SqlNETi(id, BuscarConta(conta.codigoConta),
                        BuscarHistorico(conta.codigoHistorico1), BuscarHistorico(conta.codigoHistorico2), credor.tipoApropriacao));
            }
        }

        private int? BuscarEstado(Endereco endereco)
        {
            int id = BuscarId("select id from estado where sigla = @p0", endereco.uf);
            return id > 0 ? id : (int?)null;
        }

        /// <summary>
        /// By the IBGE code where the address has one, else by the name within the state.
        /// </summary>
        private int? BuscarCidade(Endereco endereco, int? idEstado)
        {
            int id = string.IsNullOrEmpty(endereco.codigoIBGE)
                ? BuscarId("select id from cidade where nome = @p0 and estado = @p1", endereco.cidade, idEstado)
                : BuscarId("select id from cidade where codigoibge = @p0", endereco.codigoIBGE);
            return id > 0 ? id : (int?)null;
        }

        private int BuscarConta(int codigo)
        {
            return BuscarId("select id from conta where codigo = @p0", codigo);
        }

        private int BuscarHistorico(string codigo)
        {
            return BuscarId("select id from historico where codigo = @p0", codigo);
        }

        private int BuscarUnidade(string codigo)
        {
            return BuscarId("select id from unidade where codigo = @p0", codigo);
        }

        /// <summary>
        /// A new material at each &lt;material&gt;, each element inside handed to Material.Ler
        /// (elements it does not know are skipped), the material written at &lt;/material&gt;.
        /// </summary>
        private int LerMateriais(string arquivo)
        {
            Material material = null;
            int quantidade = 0;
            using (XmlTextReader reader = new XmlTextReader(arquivo))
            {
                reader.Read();
                while (!reader.EOF)
                {
                    // Taken before the branches, so a failure while writing a material names the
                    // line of its closing tag.
                    linha = reader.LineNumber;
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "material")
                    {
                        material = new Material();
                        reader.Read();
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "material")
                    {
                        GravarMaterial(material);
                        quantidade++;
                        material = null;
                        reader.Read();
                    }
                    else if (material != null && reader.NodeType == XmlNodeType.Element)
                    {
                        int coluna = reader.LinePosition;
                        material.Ler(reader);
                        // If Ler left the reader where it was, the element is one it does not
                        // read. Skip passes over it and its children, so an inner codigo is not
                        // taken as the material's code and the loop does not spin on one node.
                        if (reader.LineNumber == linha && reader.LinePosition == coluna) reader.Skip();
                    }
                    else
                        reader.Read();
                }
            }
            return quantidade;
        }

        private void GravarMaterial(Material material)
        {
            int idMaterial = Inserir(material.Wrap2SqlNETi(BuscarUnidade(material.CodigoUnidadeCompra), BuscarUnidade(material.CodigoUnidadeEstoque)));
            // The commercial data is a second row keyed by the material id, written only when
            // TemDadosComerciais is true.
            if (material.TemDadosComerciais())
                Inserir(material.Wrap2SqlNETiDadosComerciais(Utilidades.codigoEmpresa, idMaterial,
                    BuscarId("select id from situacaotributaria where codigo = @p0", material.SituacaoTributaria),
                    BuscarUnidade(material.CodigoUnidadeVenda)));
        }
    }
}
