/*
 * Holds one address and renders it as an insert into the endereco table; city and state go in as
 * ids resolved by the caller, and uf, caixapostal and codigoIBGE are not written here.
 */
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    public class Endereco
    {
        public string endereco = null;
        public string bairro = null;
        public string cidade = null;
        public string uf = null;
        public string cep = null;
        public string caixapostal = null;
        public string codigoIBGE = null;

        public string Wrap2SqlNETi(int? idCidade, int? idEstado)
        {
            StringBuilder retorno = new StringBuilder();
            retorno.Append("insert endereco (");
            retorno.Append("Logradouro, bairro, cep, Cidade, EstadoEndereco, PaisEndereco) values (");
            retorno.Append(Utilidades.StrSql(endereco)).Append(",");
            retorno.Append(Utilidades.StrSql(bairro)).Append(",");
            retorno.Append(Utilidades.StrSql(cep)).Append(",");
            // A missing city or state id is written as the SQL literal null, and the country is
            // always Utilidades.autoIdPais.
            retorno.Append(idCidade.HasValue ? idCidade.ToString() : "null").Append(",");
            retorno.Append(idEstado.HasValue ? idEstado.ToString() : "null").Append(",");
            retorno.Append(Utilidades.autoIdPais);
            retorno.Append(")");
            return retorno.ToString();
        }
    }
}
