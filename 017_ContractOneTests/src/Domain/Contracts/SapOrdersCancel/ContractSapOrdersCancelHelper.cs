/*
 * Builds fixture objects for the order-cancel tests: Service Layer credentials, apportionments
 * tied to sales orders, measurements tied to purchase orders, and SBO order documents. All of them
 * use the shared ContractId of 1. The status and cancel values are public constants, so tests can
 * compare against the same strings the documents carry. Each method returns a new object on every
 * call, and only the properties shown are set.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

public class ContractSapOrdersCancelHelper
{
    public const int ContractId = 1;
    /// <summary>
    /// Open and closed values for DocumentStatus, in the form the Document entity holds them.
    /// </summary>
    public const string DocumentStatusOpen = "bost_Open";
    public const string DocumentStatusClosed = "bost_Close";
    /// <summary>
    /// Cancelled takes a Y/N flag rather than a bool.
    /// </summary>
    public const string CanceledYes = "Y";
    public const string CanceledNo = "N";

    /// <summary>
    /// Fixed login used wherever a test needs Service Layer credentials.
    /// </summary>
    public ServiceLayerUserCredentials CriaCredenciais()
    {
        return new ServiceLayerUserCredentials( UserName: "manager", Password: "senha" );
    }

    /// <summary>
    /// Apportionment linked to a sales order; cancelado maps to Canceled, otherwise
    /// BillingAllowed. Default id 10 keeps it apart from the measurement default 20.
    /// </summary>
    public MeasurementApportionment CriaRateioComPedidoDeVenda(
        int salesOrderDocEntry, 
        PreInvoiceStatusEnum statusPreFatura = PreInvoiceStatusEnum.Approved, 
        bool cancelado = false,
        int id = 10)
    {
        return new MeasurementApportionment
        {
            Id                  = id,
            ContractId          = ContractId,
            SalesOrderDocEntry  = salesOrderDocEntry,
            PreInvoiceStatusEnum = statusPreFatura,
            StatusEnum = cancelado 
                ? MeasurementApportionmentStatusEnum.Canceled 
                : MeasurementApportionmentStatusEnum.BillingAllowed
        };
    }

    /// <summary>
    /// Measurement linked to a purchase order through PurchaseOrderId; cancelada maps to Canceled,
    /// otherwise Approved.
    /// </summary>
    public Measurement CriaMedicaoComPedidoDeCompra(
        int purchaseOrderDocEntry, 
        MeasurementStatusInvoiceEnum statusPedido = MeasurementStatusInvoiceEnum.Approved, 
        bool cancelada = false,
        int id = 20)
    {
        // The purchase order's DocEntry is stored in PurchaseOrderId. With default arguments the
        // result has Id 20, status Approved and StatusPurchaseOrderEnum Approved.
        return new Measurement
        {
            Id                      = id,
            ContractId              = ContractId,
            PurchaseOrderId         = purchaseOrderDocEntry,
            StatusPurchaseOrderEnum = statusPedido,
            StatusEnum              = cancelada 
                ? MeasurementStatusEnum.Canceled 
                : MeasurementStatusEnum.Approved
        };
    }

    /// <summary>
    /// The defaults give an open, not-cancelled order: bost_Open and N. For example, aberto false
    /// and cancelado true give bost_Close and Y.
    /// </summary>
    public Document CriaPedidoSbo(bool aberto = true, bool cancelado = false)
    {
        return new Document
        {
            DocumentStatus = aberto    ? DocumentStatusOpen  : DocumentStatusClosed,
            Cancelled      = cancelado ? CanceledYes : CanceledNo
        };
    }
}
