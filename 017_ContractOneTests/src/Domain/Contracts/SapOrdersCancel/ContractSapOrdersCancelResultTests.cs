/*
 * Tests ContractSapOrdersCancelResult. The result keeps two collections: orders that failed to
 * cancel, each with its last error, and orders held back by a linked invoice. From these it builds
 * two localized messages. The expected text is built with the same LanguageExtension.i18n calls,
 * so each comparison holds whatever language i18n resolves to.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public class ContractSapOrdersCancelResultTests
{
    /// <summary>
    /// Becomes the {0} in the header of the not-canceled message.
    /// </summary>
    private const int ContractId = 1;

    /// <summary>
    /// The header is two localized sentences joined by Environment.NewLine. It opens every
    /// non-empty not-canceled message.
    /// </summary>
    private static string Cabecalho() => LanguageExtension.i18n( "O contrato [{0}] foi encerrado, porém existem pedidos não cancelados:", ContractId ) + Environment.NewLine +
                                         LanguageExtension.i18n( "Nem todos os pedidos foram cancelados." );
    private static string NaoCancelados( string pedidos ) => LanguageExtension.i18n( "Pedido(s) não cancelado(s): [{0}]", pedidos );
    private static string Erro( int pedido, string erro ) => LanguageExtension.i18n( "Pedido [{0}]: {1}", pedido, erro );

    /// <summary>
    /// A fresh result has no orders, and both message getters return an empty string, not null.
    /// </summary>
    [Test]
    public void NovoResultado_NaoDevePossuirPedidosNemMensagens()
    {
        var sut = new ContractSapOrdersCancelResult();

        Assert.Multiple( () =>
        {
            Assert.That( sut.OrdersNotCanceled,                 Is.Empty );
            Assert.That( sut.HasOrdersNotCanceled,              Is.False );
            Assert.That( sut.HasOrdersWithInvoiceLinked,        Is.False );
            Assert.That( sut.GetOrdersNotCanceledMessage( ContractId ), Is.Empty );
            Assert.That( sut.GetInvoiceLinkedMessage(),                  Is.Empty );
        } );
    }

    /// <summary>
    /// Adding the same order number again replaces its error instead of adding a second entry, so
    /// the count stays 1 and the second text is kept.
    /// </summary>
    [Test]
    public void AddOrderNotCanceled_DeveManterUltimoErroDoPedido()
    {
        var sut = new ContractSapOrdersCancelResult();

        sut.AddOrderNotCanceled( 100, "Primeiro erro" );
        sut.AddOrderNotCanceled( 100, "Segundo erro" );

        Assert.That( sut.OrdersNotCanceled.Count, Is.EqualTo( 1 ) );
        Assert.That( sut.OrdersNotCanceled[ 100 ], Is.EqualTo( "Segundo erro" ) );
    }

    /// <summary>
    /// Expected layout, one part per line: the header, then the order list joined with ", ", then
    /// one "Pedido [n]: error" line per failed order. Here the result is 101, 103 with their
    /// errors.
    /// </summary>
    [Test]
    public void GetOrdersNotCanceledMessage_DeveListarPedidosNaoCanceladosEErroDeCadaUm()
    {
        var sut = new ContractSapOrdersCancelResult();
        sut.AddOrderNotCanceled( 101, "Timeout" );
        sut.AddOrderNotCanceled( 103, "Pedido já alterado por outro processo" );

        var esperado = string.Join( Environment.NewLine,
            Cabecalho(),
            NaoCancelados( "101, 103" ),
            Erro( 101, "Timeout" ),
            Erro( 103, "Pedido já alterado por outro processo" )
        );

        Assert.That( sut.GetOrdersNotCanceledMessage( ContractId ), Is.EqualTo( esperado ) );
    }

    /// <summary>
    /// Invoice-linked order 104 joins the not-canceled list ("101, 104") but gets no error line,
    /// because no error was stored for it.
    /// </summary>
    [Test]
    public void GetOrdersNotCanceledMessage_DeveIncluirPedidosComNotaFiscalNaListaDeNaoCancelados()
    {
        var sut = new ContractSapOrdersCancelResult();
        sut.AddOrderNotCanceled( 101, "Timeout" );
        sut.AddOrderWithInvoiceLinked( 104 );

        var esperado = string.Join( Environment.NewLine,
            Cabecalho(),
            NaoCancelados( "101, 104" ),
            Erro( 101, "Timeout" )
        );

        Assert.That( sut.GetOrdersNotCanceledMessage( ContractId ), Is.EqualTo( esperado ) );
    }

    /// <summary>
    /// An invoice-linked order on its own gives no not-canceled message. In this case at least one
    /// failed order is needed before the message appears.
    /// </summary>
    [Test]
    public void GetOrdersNotCanceledMessage_SomentePedidosComNotaFiscal_NaoDeveGerarMensagem()
    {
        var sut = new ContractSapOrdersCancelResult();
        sut.AddOrderWithInvoiceLinked( 104 );

        Assert.That( sut.GetOrdersNotCanceledMessage( ContractId ), Is.Empty );
    }

    /// <summary>
    /// Order 100 is added twice but is listed once as "100, 101". The i18n {1} puts a newline
    /// between the two sentences.
    /// </summary>
    [Test]
    public void GetInvoiceLinkedMessage_DeveListarPedidosComNotaFiscalSemDuplicar()
    {
        var sut = new ContractSapOrdersCancelResult();
        sut.AddOrderWithInvoiceLinked( 100 );
        sut.AddOrderWithInvoiceLinked( 100 );
        sut.AddOrderWithInvoiceLinked( 101 );

        var esperado = LanguageExtension.i18n( "O(s) pedido(s) [{0}] não foi(foram) cancelado(s) por possuir(em) nota fiscal emitida." +
                                               "{1}O cancelamento da nota fiscal deverá ser realizado fora do produto.",
                                               "100, 101", Environment.NewLine );

        Assert.That( sut.GetInvoiceLinkedMessage(), Is.EqualTo( esperado ) );
        // IsOrderWithInvoiceLinked is true only for numbers passed to AddOrderWithInvoiceLinked,
        // so 102 is false.
        Assert.That( sut.IsOrderWithInvoiceLinked( 100 ), Is.True );
        Assert.That( sut.IsOrderWithInvoiceLinked( 102 ), Is.False );
    }
}
