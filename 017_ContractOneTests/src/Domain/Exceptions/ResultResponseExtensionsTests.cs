/*
 * Unit tests for the AddSuccess and AddError extension methods on List<ResultResponse>. Each call
 * appends one ResultResponse whose type is a MessageType name as text and whose title is a
 * default, custom or exception-derived message. Every test starts from a new list and inspects the
 * first entry after a call. Two tests check that a null list raises ArgumentNullException naming
 * the responses parameter, and one checks that successive calls add entries rather than replace
 * them.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain;

namespace ContractOne.Tests.Domain.Exceptions
{
    [TestFixture]
    public class ResultResponseExtensionsTests
    {
        [Test]
        public void AddSuccess_DeveAdicionarRespostaComMensagemPadrao_QuandoApenasIdForInformado()
        {
            // -- Arrange
            var sut = new List<ResultResponse>();
            var id = 10;

            // -- Act
            sut.AddSuccess(id);
            // First() throws on an empty list, so this line already fails the test if AddSuccess
            // appends nothing.
            var result = sut.First();

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut, Has.Count.EqualTo(Consts.INT_ONE));
                // The type field holds the enum name as a string, so the comparison uses
                // MessageType.Information.ToString() rather than the enum value.
                Assert.That(result.type, Is.EqualTo(MessageType.Information.ToString()));
                // With no message given, AddSuccess falls back to this fixed text; the id passed
                // is not compared with any field here.
                Assert.That(result.title, Is.EqualTo("Operação realizada com sucesso."));
            });
        }

        [Test]
        public void AddSuccess_DeveAdicionarRespostaComMensagemPersonalizada_QuandoIdEMensagemForemInformados()
        {
            // -- Arrange
            var sut = new List<ResultResponse>();
            var id = 20;
            var successMessage = "Cobrança processada com sucesso.";

            // -- Act
            sut.AddSuccess(id, successMessage);
            var result = sut.First();

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut, Has.Count.EqualTo(Consts.INT_ONE));
                Assert.That(result.type, Is.EqualTo(MessageType.Information.ToString()));
                Assert.That(result.title, Is.EqualTo(successMessage));
            });
        }

        [Test]
        public void AddError_DeveAdicionarRespostaDeErro_QuandoIdEMensagemForemInformados()
        {
            // -- Arrange
            var sut = new List<ResultResponse>();
            var id = 30;
            var errorMessage = "Falha ao processar a cobrança.";

            // -- Act
            sut.AddError(id, errorMessage);
            var result = sut.First();

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut, Has.Count.EqualTo(Consts.INT_ONE));
                Assert.That(result.type, Is.EqualTo(MessageType.Error.ToString()));
                Assert.That(result.title, Is.EqualTo(errorMessage));
            });
        }

        [Test]
        public void AddError_DeveAdicionarRespostaDeErroComMensagemDaExcecao_QuandoIdEExcecaoForemInformados()
        {
            // -- Arrange
            var sut = new List<ResultResponse>();
            var id = 40;
            var exception = new InvalidOperationException("Erro inesperado.");

            // -- Act
            sut.AddError(id, exception);
            var result = sut.First();

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut, Has.Count.EqualTo(Consts.INT_ONE));
                Assert.That(result.type, Is.EqualTo(MessageType.Error.ToString()));
                // The title is the exception's ToString(), not its Message, so it carries the type
                // name ahead of the text, for example System.InvalidOperationException: Erro
                // inesperado.
                Assert.That(result.title, Is.EqualTo(exception.ToString()));
            });
        }

        [Test]
        public void AddSuccess_DeveLancarArgumentNullException_QuandoListaDeRespostasForNula()
        {
            // -- Arrange
            List<ResultResponse> sut = null;

            // -- Act
            var exception = Assert.Throws<ArgumentNullException>(() => sut.AddSuccess(1));

            // -- Assert
            Assert.That(exception.ParamName, Is.EqualTo("responses"));
        }

        [Test]
        public void AddError_DeveLancarArgumentNullException_QuandoListaDeRespostasForNula()
        {
            // -- Arrange
            List<ResultResponse> sut = null;

            // -- Act
            var exception = Assert.Throws<ArgumentNullException>(() => sut.AddError(1, "Erro qualquer"));

            // -- Assert
            Assert.That(exception.ParamName, Is.EqualTo("responses"));
        }

        [Test]
        public void AddSuccess_DeveAdicionarVariosRegistros_QuandoChamadoMaisDeUmaVez()
        {
            // -- Arrange
            var countIndex = 2;
            var result = new List<ResultResponse>();

            // -- Act
            result.AddSuccess(1);
            // Mixing the default-message and custom-message overloads shows that both append to
            // the same list, giving two entries.
            result.AddSuccess(2, "Mensagem customizada");

            // -- Assert
            Assert.That(result, Has.Count.EqualTo(countIndex));
        }
    }
}
