/*
 * Unit tests for ResultResponse, a holder of five string fields: type, title, description,
 * subtitle and group. The five-argument constructor must assign each field from its matching
 * argument. The three-argument constructor must set type, title and group and leave description
 * and subtitle null. Every field must also be reassignable after construction.
 */
using ContractOne.Domain.Exceptions;

namespace ContractOne.Tests.Domain.Exceptions
{
    [TestFixture]
    public class ResultResponseTests
    {
        [Test]
        public void Construtor_DeveDefinirTodasPropriedades_QuandoTodosParametrosForemInformados()
        {
            // -- Arrange
            var typeResult = "Error";
            var titleResult = "Titulo de erro";
            var descriptionResult = "Descricao detalhada do erro";
            var subTitleResult = "Subtitulo";
            var groupResult = "123";

            // -- Act
            var sut = new ResultResponse(typeResult, titleResult, descriptionResult, subTitleResult, groupResult);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.type, Is.EqualTo(typeResult));
                Assert.That(sut.title, Is.EqualTo(titleResult));
                Assert.That(sut.description, Is.EqualTo(descriptionResult));
                Assert.That(sut.subtitle, Is.EqualTo(subTitleResult));
                Assert.That(sut.group, Is.EqualTo(groupResult));
            });
        }

        [Test]
        public void Construtor_DeveDefinirApenasPropriedadesInformadas_QuandoUsadoConstrutorReduzido()
        {
            // -- Arrange
            var typeResult = "Information";
            var titleResult = "Operacao realizada com sucesso";
            var groupResult = "456";

            // -- Act
            var sut = new ResultResponse(typeResult, titleResult, groupResult);

            // -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.type, Is.EqualTo(typeResult));
                Assert.That(sut.title, Is.EqualTo(titleResult));
                Assert.That(sut.group, Is.EqualTo(groupResult));
                // Fields the reduced constructor does not take stay null, not empty strings.
                Assert.That(sut.description, Is.Null);
                Assert.That(sut.subtitle, Is.Null);
            });
        }

        [Test]
        public void Propriedades_DevemPermitirLeituraEEscrita_QuandoValoresForemAtribuidos()
        {
            // -- Arrange
            var sut = new ResultResponse("Warning", "Titulo", "1")
            {
                type = "Success",
                title = "Novo titulo",
                description = "Nova descricao",
                subtitle = "Novo subtitulo",
                group = "999"
            };

            // -- Act / -- Assert
            Assert.Multiple(() =>
            {
                Assert.That(sut.type, Is.EqualTo("Success"));
                Assert.That(sut.title, Is.EqualTo("Novo titulo"));
                Assert.That(sut.description, Is.EqualTo("Nova descricao"));
                Assert.That(sut.subtitle, Is.EqualTo("Novo subtitulo"));
                Assert.That(sut.group, Is.EqualTo("999"));
            });
        }
    }
}
