/*
 * Reads a contact person's name, role, phone and e-mail from a fixed-width line and renders an
 * insert into the telefone table tied to a person id; Ler must run first to fill the fields.
 */
using System;
using System.Linq;
using System.Text;

namespace ImportadorDadosD3
{
    public class Contato
    {
        public Pessoa pessoa = null;

        public string nomecontato = null;
        public string cargo = null;
        public string ddd = null;
        public string telefone = null;
        public string ramal = null;
        public string email = null;

        public void Ler(string linhaArquivo)
        {
            // Lines shorter than 121 characters are rejected along with null.
            if (linhaArquivo == null || linhaArquivo.Length < 121)
                throw new InvalidOperationException("Linha inválida para contato: " + linhaArquivo);

            nomecontato = Utilidades.LerString(linhaArquivo, 2, 20);
            cargo = Utilidades.LerString(linhaArquivo, 22, 20);
            ddd = Utilidades.LerString(linhaArquivo, 42, 4);
            telefone = Utilidades.LerString(linhaArquivo, 46, 9);
            // The extension ends before position 62, and positions 62 to 71 are skipped before the
            // 50-character e-mail.
            ramal = Utilidades.LerString(linhaArquivo, 55, 7);
            email = Utilidades.LerString(linhaArquivo, 72, 50);
        }

        public string Wrap2SqlNETi(int idPessoa)
        {
            StringBuilder retorno = new StringBuilder();
            retorno.Append("insert telefone (");
            retorno.Append("ddd, Numero, contato, PessoaTelefone, ramal, cargo, email");
            retorno.Append(") values (");
            retorno.Append(Utilidades.StrSql(ddd)).Append(",");
            retorno.Append(Utilidades.StrSql(telefone)).Append(",");
            // The contact's name goes into the contato column and the phone number into Numero.
            retorno.Append(Utilidades.StrSql(nomecontato)).Append(",");
            retorno.Append(idPessoa).Append(",");
            retorno.Append(Utilidades.StrSql(ramal)).Append(",");
            retorno.Append(Utilidades.StrSql(cargo)).Append(",");
            retorno.Append(Utilidades.StrSql(email)).Append(")");
            return retorno.ToString();
        }
    }
}
