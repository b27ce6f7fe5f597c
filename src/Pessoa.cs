/*
 * Base for a person record that subclasses fill from one text line through Ler and then write out
 * as SQL. WrapPessoa2SqlNETi builds the shared pessoa insert from the public fields plus an
 * address id. Each subclass's Wrap2SqlNETi builds its own insert from a pessoa id and optional
 * city and state ids.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ImportadorDadosD3
{
	public abstract class Pessoa
	{
		public IList<Contato> contatos = new List<Contato>();
		public Endereco endereco = null;
		public string cgccpf = null;
		public string cartidentidade = null;
		public string descricao = null;
		public string inscestadual = null;
		public string numeroprodutor = null;
		public string inscmunicipal = null;
		public string inscinss = null;
		public string inscpis = null;
		
		public string WrapPessoa2SqlNETi(int idEndereco)
		{
			// The name is the only required field. Nome is stored upper-cased, while razaosocial
			// gets the same text unchanged.
			if (string.IsNullOrEmpty(this.descricao)) throw new InvalidOperationException("Campo obrigatório: nome");
			StringBuilder s = new StringBuilder();
			s.Append("insert pessoa ");
			s.Append("(Nome, cnp, Tipo, inscrmunicipal, inscrestadual, carteiraidentidade,");
			s.Append("inss, pis, EnderecoPessoa, razaosocial) values (");
			s.Append(Utilidades.StrSql(this.descricao.ToUpper())).Append(",");
			s.Append(Utilidades.StrSql(cgccpf)).Append(",");
			s.Append(Utilidades.StrSql(ObterTipo())).Append(",");
			s.Append(Utilidades.StrSql(inscmunicipal)).Append(",");
			s.Append(Utilidades.StrSql(inscestadual)).Append(",");
			s.Append(Utilidades.StrSql(cartidentidade)).Append(",");
			s.Append(Utilidades.StrSql(inscinss)).Append(",");
			s.Append(Utilidades.StrSql(inscpis)).Append(",");
			s.Append(idEndereco).Append(",");
			s.Append(Utilidades.StrSql(this.descricao));
			s.Append(")");
			return s.ToString();
		}

		public abstract string Wrap2SqlNETi(int idPessoa, int? idCidade, int? idEstado, int idBanco);
		
		/// <summary>
		/// A cgccpf of exactly 11 characters gives "F"; null or any other length, such as 14, gives
		/// "J".
		/// </summary>
		private string ObterTipo()
		{
			if (cgccpf != null && cgccpf.Length == 11)
				return "F";
			else
				return "J";
		}
		
		public abstract void Ler(string linha, string numero);
	}
}
