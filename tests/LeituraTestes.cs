/*
 * Checks the record readers on lines built by Linha, where positions count from 0 and a line's
 * length decides which layout applies.
 */
using System;
using ImportadorDadosD3;
using Xunit;

namespace Testes
{
    public class LeituraTestes
    {
        /// <summary>
        /// A line of the given length, blank but for the values given as pairs of position and
        /// text.
        /// </summary>
        internal static string Linha(int tamanho, params object[] campos)
        {
            char[] linha = new string(' ', tamanho).ToCharArray();
            // The arguments are pairs of position, then text; a text running past tamanho makes
            // CopyTo throw.
            for (int i = 0; i < campos.Length; i += 2)
                ((string)campos[i + 1]).CopyTo(0, linha, (int)campos[i], ((string)campos[i + 1]).Length);
            return new string(linha);
        }

        [Fact]
        public void CredorLeProdutorEBancoSoEmLinhaLonga()
        {
            Credor longo = new Credor();
            // At 303 characters, position 179 is the producer number, and a bank and IBGE code
            // follow. At 281, the same position is the state registration, the IBGE code sits at
            // 273 and there is no bank.
            longo.Ler(Linha(303, 0, "01", 179, "PR123456", 273, "001", 278, "1234", 283, "56789", 295, "4106902", 302, "D"), "1");
            Assert.Equal("PR123456", longo.numeroprodutor);
            Assert.Null(longo.inscestadual);
            Assert.Equal("001", longo.numerobanco);
            Assert.Equal("4106902", longo.endereco.codigoIBGE);
            Assert.Equal("D", longo.tipoApropriacao);

            Credor curto = new Credor();
            curto.Ler(Linha(281, 0, "01", 179, "123456", 273, "3509502", 280, "C"), "2");
            Assert.Null(curto.numeroprodutor);
            Assert.Equal("123456", curto.inscestadual);
            Assert.Null(curto.numerobanco);
            Assert.Equal("3509502", curto.endereco.codigoIBGE);
            Assert.Equal("C", curto.tipoApropriacao);
        }

        [Fact]
        public void ContatoEContaClienteRecusamTamanho()
        {
            // 120 characters is too short for a contact, and 222 is too short for a client
            // account.
            Assert.Throws<InvalidOperationException>(() => new Contato().Ler(Linha(120, 0, "02")));
            Assert.Throws<InvalidOperationException>(() => new ContaCliente().Ler(Linha(222, 0, "06")));
        }

        [Fact]
        public void LerAdSoEmLinhaAd()
        {
            ContaCliente adiantamento = new ContaCliente();
            // The lower-case ad marker is accepted, and the digits after it, 020000, read as
            // 20000.
            adiantamento.LerAd("06ad020000");
            Assert.True(adiantamento.adiantamento);
            Assert.Equal(20000, adiantamento.codigoConta);

            ContaCredor outra = new ContaCredor();
            outra.LerAd("06011111");
            Assert.False(outra.adiantamento);
            Assert.Equal(0, outra.codigoConta);
        }
    }
}
