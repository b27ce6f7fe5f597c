-- Stand-in for the target system's database: the tables and columns that the inserts in src/ name,
-- and the lookup tables the import reads, with a few rows each. Drops and recreates the database.
DROP DATABASE IF EXISTS importacao;
CREATE DATABASE importacao;
CREATE USER IF NOT EXISTS 'importador'@'localhost' IDENTIFIED BY 'importador';
GRANT ALL ON importacao.* TO 'importador'@'localhost';
USE importacao;

CREATE TABLE estado (id int AUTO_INCREMENT PRIMARY KEY, sigla varchar(2));
CREATE TABLE cidade (id int AUTO_INCREMENT PRIMARY KEY, nome varchar(50), codigoibge varchar(7), estado int);
CREATE TABLE banco (id int AUTO_INCREMENT PRIMARY KEY, numero varchar(5));
CREATE TABLE conta (id int AUTO_INCREMENT PRIMARY KEY, codigo int);
CREATE TABLE historico (id int AUTO_INCREMENT PRIMARY KEY, codigo varchar(4));
CREATE TABLE unidade (id int AUTO_INCREMENT PRIMARY KEY, codigo varchar(10));
CREATE TABLE situacaotributaria (id int AUTO_INCREMENT PRIMARY KEY, codigo varchar(10));

INSERT estado (sigla) VALUES ('SP'), ('PR'), ('RJ');
INSERT cidade (nome, codigoibge, estado) VALUES ('SAO PAULO', '3550308', 1), ('CURITIBA', '4106902', 2),
  ('CAMPINAS', '3509502', 1), ('RIO DE JANEIRO', '3304557', 3);
INSERT banco (numero) VALUES ('001'), ('237'), ('341');
INSERT conta (codigo) VALUES (11111), (110), (20000);
INSERT historico (codigo) VALUES ('1040'), ('2000'), ('3000');
INSERT unidade (codigo) VALUES ('UN'), ('KG'), ('CX');
INSERT situacaotributaria (codigo) VALUES ('000'), ('040'), ('060');

CREATE TABLE endereco (id int AUTO_INCREMENT PRIMARY KEY, Logradouro varchar(50), bairro varchar(20),
  cep varchar(8), Cidade int, EstadoEndereco int, PaisEndereco int);
CREATE TABLE pessoa (id int AUTO_INCREMENT PRIMARY KEY, Nome varchar(40), cnp varchar(16), Tipo varchar(1),
  inscrmunicipal varchar(15), inscrestadual varchar(15), carteiraidentidade varchar(13), inss varchar(13),
  pis varchar(13), EnderecoPessoa int, razaosocial varchar(40));
CREATE TABLE cliente (id int AUTO_INCREMENT PRIMARY KEY, CodigoCliente varchar(6), EmpresaCliente int,
  PessoaCliente int, CategoriaClienteCliente int, NaturezaCliente int, logradourocobrancavelho varchar(30),
  numerocobrancavelho varchar(10), complementocobrancavelho varchar(30), bairrocobrancavelho varchar(11),
  cepcobrancavelho varchar(8), cidadecobrancavelho int, estadocobrancavelho int, paiscobrancavelho int,
  DataCadastro date, LocalEmissaoDocumento varchar(1), icmcliente tinyint, ipicliente tinyint,
  codigosuframaobsoleto varchar(10), protestartitulos tinyint, cobrarjuros tinyint,
  substituicaotributaria tinyint, cobrancaduvidosa tinyint, retemiss tinyint);
CREATE TABLE credor (id int AUTO_INCREMENT PRIMARY KEY, Codigo varchar(10), EmpresaCredor int, PessoaCredor int,
  CategoriaCredor int, NaturezaPadrao int, banido tinyint, banco int, agencia varchar(5), conta varchar(12));
CREATE TABLE inscricaoprodutorrural (id int AUTO_INCREMENT PRIMARY KEY, FornecedorCarvao int,
  NumeroInscricao varchar(15));
CREATE TABLE telefone (id int AUTO_INCREMENT PRIMARY KEY, ddd varchar(4), Numero varchar(9), contato varchar(20),
  PessoaTelefone int, ramal varchar(7), cargo varchar(20), email varchar(50));
CREATE TABLE contacliente (id int AUTO_INCREMENT PRIMARY KEY, CodigoCliente int, CodigoConta int,
  ContaReceita int, Adiantamento tinyint, HistoricoApropriacao int, ComplementoApropriacao varchar(6),
  HistoricoBaixa int, ComplementoBaixa varchar(6), FiltroEmpresaContabil varchar(2), FiltroEmpresaNormal varchar(2));
CREATE TABLE contacredor (id int AUTO_INCREMENT PRIMARY KEY, CodigoCredor int, CodigoConta int, ContaDebito int,
  Adiantamento tinyint, HistoricoApropriacao int, ComplementoApropriacao varchar(6), HistoricoBaixa int,
  ComplementoBaixa varchar(6), FiltroEmpresaContabil varchar(2), FiltroEmpresaNormal varchar(2),
  Contabilizacao varchar(2));
CREATE TABLE material (id int AUTO_INCREMENT PRIMARY KEY, Codigo varchar(20), Abreviatura varchar(50),
  Descricao varchar(100), FabricanteMaterial int, TipoFabricacaoMaterial varchar(10), UnidadeCompra int,
  UnidadeEstoque int, FatorConversao decimal(18,4), ClassificacaoFiscalMaterial int, Grupo varchar(20),
  TempoProcessamento int, TempoTransporte int);
CREATE TABLE DadoComercialProduto (id int AUTO_INCREMENT PRIMARY KEY, FiltroEmpresa varchar(2), ProdutoDado int,
  PesoLiquido decimal(18,4), PesoBruto decimal(18,4), PercIPI decimal(18,4), ICMS varchar(10),
  BaseReducao varchar(10), PercReducao decimal(18,4), NroVolumes int, SubstituicaoTributaria varchar(10),
  SituacaoTributariaA int, Ativo varchar(1), PrecoVenda decimal(18,4), UnidadeVenda int);
