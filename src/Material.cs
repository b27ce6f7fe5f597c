/*
 * Holds one material record read from XML and turns it into SQL insert text. Ler is called once
 * per element while the caller walks the reader, and it fills the properties. Numeric fields are
 * parsed from strings on set and written back as dot-decimal strings on get. Wrap2SqlNETi builds
 * the material insert. When TemDadosComerciais is true, Wrap2SqlNETiDadosComerciais builds a
 * second insert that takes the material id as a parameter.
 */
using System;
using System.Xml;
using System.Text;

namespace ImportadorDadosD3
{
	internal class Material
	{
		private string _codigo;
		private string _descricao;
		private string _abreviatura;
		private string _codigoUnidadeEstoque;
		private string _codigoUnidadeCompra;
		private decimal _fatorConversao;
		private int _tempoProcessamentoPedido;
		private int _tempoTransporte;
		private string _tipoFabricacao;
		/// <summary>
		/// These fields are public, so writing them directly skips the string parsing done by the
		/// matching properties.
		/// </summary>
		public decimal _percipi;
		public string _substtributaria;
		public string _sittributaria;
		public string _icms;
		public string _basereducao;
		public decimal _percreducao;
		public int _numrvolumes;
		public decimal _pesobruto;
		public decimal _pesoliquido;
		private string _codigoUnidadeVenda;
		public decimal _precoVenda;
		public string _codigoGrupo;

		public string Codigo
		{
			get { return _codigo; }
			set { _codigo = value; }
		}

		public string Descricao
		{
			get { return _descricao; }
			set { _descricao = value; }
		}

		public string Abreviatura
		{
			get { return _abreviatura; }
			set { _abreviatura = value; }
		}

		public string CodigoUnidadeEstoque
		{
			get { return _codigoUnidadeEstoque; }
			set { _codigoUnidadeEstoque = value; }
		}

		public string CodigoUnidadeCompra
		{
			get { return _codigoUnidadeCompra; }
			set { _codigoUnidadeCompra = value; }
		}

		/// <summary>
		/// The setter parses with the current culture, and null or empty gives 0. The getter always
		/// uses four decimals and swaps comma for dot so the text fits a SQL numeric literal. For
		/// example, 2.5 under a comma culture formats as "2,5000" and becomes "2.5000".
		/// </summary>
		public string FatorConversao
		{
			get { return _fatorConversao.ToString("0.0000").Replace(",", "."); }
			set { _fatorConversao = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string TempoProcessamentoPedido
		{
			// Null or empty sets 0. Text that is not an integer makes Convert.ToInt32 throw, and
			// that exception escapes Ler.
			get { return _tempoProcessamentoPedido.ToString(); }
			set { _tempoProcessamentoPedido = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value); }
		}

		public string TempoTransporte
		{
			get { return _tempoTransporte.ToString(); }
			set { _tempoTransporte = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value); }
		}

		public string TipoFabricacao
		{
			get { return _tipoFabricacao; }
			set { _tipoFabricacao = value; }
		}

		public string PercIPI
		{
			get { return _percipi.ToString("0.0000").Replace(",", "."); }
			set { _percipi = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string SubstTributaria
		{
			get { return _substtributaria; }
			set { _substtributaria = value; }
		}

		public string SituacaoTributaria
		{
			get { return _sittributaria; }
			set { _sittributaria = value; }
		}

		public string Icms
		{
			get { return _icms; }
			set { _icms = value; }
		}

		public string BaseReducao
		{
			get { return _basereducao; }
			set { _basereducao = value; }
		}

		public string PercReducao
		{
			get { return _percreducao.ToString("0.0000").Replace(",", "."); }
			set { _percreducao = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string NumVolumes
		{
			get { return _numrvolumes.ToString(); }
			set { _numrvolumes = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value); }
		}

		public string PesoBruto
		{
			get { return _pesobruto.ToString("0.0000").Replace(",", "."); }
			set { _pesobruto = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string PesoLiquido
		{
			get { return _pesoliquido.ToString("0.0000").Replace(",", "."); }
			set { _pesoliquido = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string CodigoUnidadeVenda
		{
			get { return _codigoUnidadeVenda; }
			set { _codigoUnidadeVenda = value; }
		}

		/// <summary>
		/// Unlike the other decimal properties this keeps two places, so 12.3 becomes "12.30".
		/// </summary>
		public string PrecoVenda
		{
			get { return _precoVenda.ToString("0.00").Replace(",", "."); }
			set { _precoVenda = string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value); }
		}

		public string CodigoGrupo
		{
			get { return _codigoGrupo; }
			set { _codigoGrupo = value; }
		}

		/// <summary>
		/// Handles only the element the reader is on. A known name is read with ReadElementString,
		/// which also moves the reader past the element. A non-element node or an unknown name
		/// leaves the reader where it is, so the caller has to advance it itself.
		/// </summary>
		public void Ler(XmlTextReader reader)
		{
			if (reader == null) return;
			if (reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.Name)
				{
					case "codigo":
						this.Codigo = reader.ReadElementString();
						break;
					case "descricao":
						this.Descricao = reader.ReadElementString();
						break;
					case "abreviatura":
						this.Abreviatura = reader.ReadElementString();
						break;
					case "unidadeestoque":
						CodigoUnidadeEstoque = reader.ReadElementString();
						break;
					case "unidadecompra":
						CodigoUnidadeCompra = reader.ReadElementString();
						break;
					// The XML element names here differ from the property names, as with
					// fabricacaoprtc and unidvenda below.
					case "conversorunidade":
						FatorConversao = reader.ReadElementString();
						break;
					case "tempoprocessamentopedido":
						TempoProcessamentoPedido = reader.ReadElementString();
						break;
					case "tempotransporte":
						TempoTransporte = reader.ReadElementString();
						break;
					case "fabricacaoprtc":
						TipoFabricacao = reader.ReadElementString();
						break;
					case "percipi":
						PercIPI = reader.ReadElementString();
						break;
					case "substtributaria":
						SubstTributaria = reader.ReadElementString();
						break;
					case "sittributaria":
						SituacaoTributaria = reader.ReadElementString();
						break;
					case "icms":
						Icms = reader.ReadElementString();
						break;
					case "basereducao":
						BaseReducao = reader.ReadElementString();
						break;
					case "percreducao":
						PercReducao = reader.ReadElementString();
						break;
					case "numrvolumes":
						NumVolumes = reader.ReadElementString();
						break;
					case "pesobruto":
						PesoBruto = reader.ReadElementString();
						break;
					case "pesoliquido":
						PesoLiquido = reader.ReadElementString();
						break;
					case "unidvenda":
						CodigoUnidadeVenda = reader.ReadElementString();
						break;
					case "precovenda":
						PrecoVenda = reader.ReadElementString();
						break;
					case "grupo":
						CodigoGrupo = reader.ReadElementString();
						break;
				}
			}
		}

		/// <summary>
		/// The column list and value list are matched by position, so adding a column means adding
		/// its value in the same place. Strings pass through Utilidades.StrSql, while numeric
		/// properties are appended bare and rely on their dot-decimal getters. The manufacturer and
		/// fiscal class ids come from Utilidades rather than from the record.
		/// </summary>
		public string Wrap2SqlNETi(int idUnidadeCompra, int idUnidadeEstoque)
		{
			StringBuilder s = new StringBuilder();
			s.Append("insert material (");
			s.Append("Codigo, Abreviatura, Descricao, FabricanteMaterial, TipoFabricacaoMaterial, ")
				.Append("UnidadeCompra, UnidadeEstoque, FatorConversao, ClassificacaoFiscalMaterial,")
				.Append("Grupo, TempoProcessamento, TempoTransporte")
				.Append(") values (");
			s.Append(Utilidades.StrSql(Codigo)).Append(",");
			// Abreviatura and Descricao must be set before this call, since ToUpper is called on
			// them and a null throws NullReferenceException.
			s.Append(Utilidades.StrSql(Abreviatura.ToUpper())).Append(",");
			s.Append(Utilidades.StrSql(Descricao.ToUpper())).Append(",");
			s.Append(Utilidades.autoIdFabricante).Append(",");
			s.Append(Utilidades.StrSql(TipoFabricacao)).Append(",");
			s.Append(idUnidadeCompra).Append(",");
			s.Append(idUnidadeEstoque).Append(",");
			s.Append(FatorConversao).Append(",");
			s.Append(Utilidades.autoIdClassificacaoFiscal).Append(",");
			s.Append(Utilidades.StrSql(CodigoGrupo)).Append(",");
			s.Append(TempoProcessamentoPedido).Append(",");
			s.Append(TempoTransporte);
			s.Append(")");
			return s.ToString();
		}

		/// <summary>
		/// Returns an empty string when TemDadosComerciais is false, so callers get no statement
		/// rather than an insert with empty tax fields.
		/// </summary>
		public string Wrap2SqlNETiDadosComerciais(
			string filtroEmpresa, 
			int idMaterial, 
			int idSituacaoTributaria,
			int idUnidadeVenda)
		{
			StringBuilder s = new StringBuilder();
			if (TemDadosComerciais())
			{
				s.Append("insert DadoComercialProduto (");
				s.Append("FiltroEmpresa, ProdutoDado, PesoLiquido, PesoBruto, PercIPI, ")
					.Append("ICMS, BaseReducao, PercReducao, NroVolumes, SubstituicaoTributaria, ")
					.Append("SituacaoTributariaA, Ativo, PrecoVenda, UnidadeVenda")
					.Append(") values (");
				s.Append(Utilidades.StrSql(filtroEmpresa)).Append(",");
				s.Append(idMaterial).Append(",");
				s.Append(PesoLiquido).Append(",");
				s.Append(PesoBruto).Append(",");
				s.Append(PercIPI).Append(",");
				s.Append(Utilidades.StrSql(Icms)).Append(",");
				s.Append(Utilidades.StrSql(BaseReducao)).Append(",");
				s.Append(PercReducao).Append(",");
				s.Append(NumVolumes).Append(",");
				s.Append(Utilidades.StrSql(SubstTributaria)).Append(",");
				s.Append(idSituacaoTributaria).Append(",");
				// Ativo is always written as 'S' and has no source in the XML.
				s.Append("'S'").Append(",");
				s.Append(PrecoVenda).Append(",");
				s.Append(idUnidadeVenda);
				s.Append(")");
			}
			return s.ToString();
		}

		/// <summary>
		/// Only a non-empty SituacaoTributaria counts as commercial data; the other commercial
		/// fields are not checked.
		/// </summary>
		public bool TemDadosComerciais()
		{
			return !string.IsNullOrEmpty(SituacaoTributaria);
		}
	}
}
