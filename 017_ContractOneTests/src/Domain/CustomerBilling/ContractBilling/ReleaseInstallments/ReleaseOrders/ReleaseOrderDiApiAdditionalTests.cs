/*
 * Declares an NUnit fixture for further ReleaseOrderDiApiService checks that holds only named
 * identifiers and has no test methods, so NUnit finds no tests in it.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using Moq;
using NUnit.Framework;
using IMarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument;
using IMarketingDocumentService = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentService;
using MarketershipDocument = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocument;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderDiApiAdditionalTests
{
    /// <summary>
    /// The created-document and existing-document ids differ, so they can be told apart when
    /// compared.
    /// </summary>
    private const int DocumentoCriadoId = 72;
    private const int DocumentoExistenteId = 48;
    private const int RateioId = 11;
    /// <summary>
    /// A zero document entry, the same value ReleaseOrderDiApiServiceTests expects as DocEntry when
    /// no order is sent.
    /// </summary>
    private const int SemDocumentoSap = 0;
}
