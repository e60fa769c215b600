/*
 * Builds test data for the SAP order closing tests: measurement apportionments tied to sales
 * orders, measurements tied to purchase orders, and Service Layer documents with a chosen status
 * and cancelled flag. The string constants hold the status and flag values that CriaPedidoSbo
 * writes into the documents.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersClose
{
    public class ContractSapOrdersCloseHelper
    {
        /// <summary>
        /// Matches ContractId in ContractClosingServiceTests; the builders below set ContractId = 1
        /// directly rather than using this constant.
        /// </summary>
        public const int ContractId = 1;
        /// <summary>
        /// DocumentStatusOpen and DocumentStatusClosed are the two values CriaPedidoSbo can put in
        /// DocumentStatus.
        /// </summary>
        public const string DocumentStatusOpen = "bost_Open";
        public const string DocumentStatusClosed = "bost_Close";
        public const string CanceledYes = "Y";
        public const string CanceledNo = "N";

        /// <summary>
        /// Fixed credentials, so tests can match the exact user name and password passed on.
        /// </summary>
        public ServiceLayerUserCredentials CriaCredenciais() => new("manager", "senha");

        /// <summary>
        /// Builds an apportionment tied to one sales order; cancelled maps to Canceled, otherwise
        /// BillingAllowed, and the pre-invoice status defaults to Pending.
        /// </summary>
        public MeasurementApportionment CriaRateioComPedidoDeVenda(int salesOrderDocEntry, PreInvoiceStatusEnum statusPreFatura = PreInvoiceStatusEnum.Pending, bool cancelado = false) => new()
        {
            Id = 10,
            ContractId = 1,
            SalesOrderDocEntry = salesOrderDocEntry,
            PreInvoiceStatusEnum = statusPreFatura,
            StatusEnum = cancelado ? MeasurementApportionmentStatusEnum.Canceled : MeasurementApportionmentStatusEnum.BillingAllowed
        };

        /// <summary>
        /// Builds a measurement whose PurchaseOrderId holds the purchase order doc entry; cancelled
        /// maps to Canceled, otherwise Approved.
        /// </summary>
        public Measurement CriaMedicaoComPedidoDeCompra(int purchaseOrderDocEntry, MeasurementStatusInvoiceEnum statusPedido = MeasurementStatusInvoiceEnum.Pending, bool cancelada = false) => new()
        {
            Id = 20,
            ContractId = 1,
            PurchaseOrderId = purchaseOrderDocEntry,
            StatusPurchaseOrderEnum = statusPedido,
            StatusEnum = cancelada ? MeasurementStatusEnum.Canceled : MeasurementStatusEnum.Approved
        };

        /// <summary>
        /// aberto chooses between the open and closed status, and cancelado chooses between "Y" and
        /// "N"; CriaPedidoSbo(false, true), for example, gives a closed, cancelled document.
        /// </summary>
        public Document CriaPedidoSbo(bool aberto = true, bool cancelado = false) => new()
        {
            DocumentStatus = aberto ? DocumentStatusOpen : DocumentStatusClosed,
            Cancelled = cancelado ? CanceledYes : CanceledNo
        };
    }
}
