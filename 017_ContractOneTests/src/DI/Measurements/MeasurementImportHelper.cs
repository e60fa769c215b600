/*
 * Builds a MeasurementImportService for tests, with a Moq mock filling in every dependency the
 * caller leaves out, and creates sample import, contract and view-model objects. The samples reuse
 * the same values: contract id 1, card code C0001, one CNPJ, item I0001, quantity balance 10, line
 * total balance 1000, quantity 1 and value 10. Because these match across objects, a test can
 * combine an XML store, a view model, import lines and a contract line without conflicts. The
 * helper holds no state, and each call returns new instances.
 */
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.Infra;
using ContractOne.Integration;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using Obberel.DI;
using SAPbobsCOM;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using System.Text;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.Tests.DI.Contracts;

namespace ContractOne.Tests.DI.Measurements;

internal class MeasurementImportHelper
{
    /// <summary>
    /// Each null argument is replaced by the Object of a fresh default (loose) Moq mock, so a test
    /// supplies only the dependencies it configures. Members it does not set up return default
    /// values instead of throwing. The arguments go to the constructor in the same order they are
    /// declared here.
    /// </summary>
    public MeasurementImportService CriaServico(
        IMeasurementImportRepository? msrImportRepMock = null,
        IPercentageCalculator? calculatorMock = null,
        IDirectoryHelper? directoryMock = null,
        ITableAdapterHelper? adapterMock = null,
        IDataBaseHelperRepository? dataBaseRepMock = null,
        IContractRepository? contractRepMock = null,
        IContractLineRepository? cntLineRepMock = null)
    {
        msrImportRepMock = msrImportRepMock ?? new Moq.Mock<IMeasurementImportRepository>().Object;
        calculatorMock = calculatorMock ?? new Moq.Mock<IPercentageCalculator>().Object;
        directoryMock = directoryMock ?? new Moq.Mock<IDirectoryHelper>().Object;
        adapterMock = adapterMock ?? new Moq.Mock<ITableAdapterHelper>().Object;
        dataBaseRepMock = dataBaseRepMock ?? new Moq.Mock<IDataBaseHelperRepository>().Object;
        contractRepMock = contractRepMock ?? new Moq.Mock<IContractRepository>().Object;
        cntLineRepMock = cntLineRepMock ?? new Moq.Mock<IContractLineRepository>().Object;
        return new MeasurementImportService(msrImportRepMock, calculatorMock, directoryMock, adapterMock, dataBaseRepMock, contractRepMock, cntLineRepMock);
    }

    /// <summary>
    /// The loja array has exactly one element, built by CriaPlacasLoja, so code that walks the
    /// stores sees a single entry.
    /// </summary>
    public placas CriaPlacas()
    {
        placas p = new placas();
        p.loja = new placasLoja[1];
        p.loja[0] = CriaPlacasLoja();
        return p;
    }

    public placasLoja CriaPlacasLoja()
    {
        placasLoja l = new placasLoja();
        // This CNPJ, quantity 1 and value 10 match Cnpj, Quantity and Value in CriaViewModelDeXml
        // and the import lines, so a store from this XML model lines up with those objects.
        l.cnpj = "87586584000107";
        l.quantidade = 1;
        l.valor = 10;
        return l;
    }

    /// <summary>
    /// Combines contract header, contract line and store fields in one object. Quantity 1 and value
    /// 10 stay well under the balances of 10 and 1000.
    /// </summary>
    public MeasurementImportXmlViewModel CriaViewModelDeXml()
    {
        MeasurementImportXmlViewModel view = new MeasurementImportXmlViewModel();
        view.ContractId = 1;
        view.CardCode = "C0001";
        view.CardName = "Cliente Teste";
        view.Cnpj = "87586584000107";
        view.ContractLineId = 1;
        view.QuantityBalance = 10;
        view.LineTotalBalance = 1000;
        view.ItemCode = "I0001";
        view.ItemName = "Item Teste";
        view.Quantity = 1;
        view.Value = 10;
        return view;
    }

    public MsrImportContractViewModel CriaMsrImportContractViewModel()
    {
        MsrImportContractViewModel view = new MsrImportContractViewModel();
        view.ContractId = 1;
        view.CardCode = "C0001";
        view.CardName = "Cliente Teste";
        return view;
    }
    public MsrImportContractLineViewModel CriaMsrImportContractLineViewModel()
    {
        MsrImportContractLineViewModel view = new MsrImportContractLineViewModel();
        view.ContractLineId = 1;
        view.ItemCode = "I0001";
        view.ItemName = "Item Teste";
        view.QuantityBalance = 10;
        view.LineTotalBalance = 1000;
        return view;
    }


    /// <summary>
    /// DateAdd comes from DateTime.Now, so it differs between runs and tests should not compare it
    /// to a fixed value. Archive is a new MemoryStream over five ASCII bytes, at position 0.
    /// </summary>
    public MeasurementImport CriaMedicaoDeImportacao()
    {
        MeasurementImport imp = new MeasurementImport();
        imp.DateAdd = DateTime.Now;
        imp.UserName = "USUÁRIO";
        imp.FileName = "file.xml";
        imp.FileExtension = ".xml";
        imp.ArchiveId = 1;
        imp.Archive = new MemoryStream(Encoding.ASCII.GetBytes("teste"));
        return imp;
    }
    public MeasurementImportLine CriaLinhaDaImportacao()
    {
        MeasurementImportLine imp = new MeasurementImportLine();
        imp.MeasurementImportId = 1;
        // The status is set through SetStatusImported rather than a property assignment.
        imp.SetStatusImported();
        imp.ContractId = 1;
        imp.CardCode = "C0001";
        imp.CardName = "Cliente Teste";
        imp.Cnpj = "87586584000107";
        imp.ContractLineId = 1;
        imp.QuantityBalance = 10;
        imp.LineTotalBalance = 1000;
        imp.ItemCode = "I0001";
        imp.ItemName = "Item Teste";
        imp.Quantity = 1;
        imp.Value = 10;
        return imp;
    }

    /// <summary>
    /// Matches CriaLinhaDaImportacao field for field except that it calls SetStatusError, so tests
    /// can compare the two statuses with all other values equal.
    /// </summary>
    public MeasurementImportLine CriaLinhaDaImportacaoComStatusErro()
    {
        MeasurementImportLine imp = new MeasurementImportLine();
        imp.MeasurementImportId = 1;
        imp.SetStatusError();
        imp.ContractId = 1;
        imp.CardCode = "C0001";
        imp.CardName = "Cliente Teste";
        imp.Cnpj = "87586584000107";
        imp.ContractLineId = 1;
        imp.QuantityBalance = 10;
        imp.LineTotalBalance = 1000;
        imp.ItemCode = "I0001";
        imp.ItemName = "Item Teste";
        imp.Quantity = 1;
        imp.Value = 10;
        return imp;
    }

    /// <summary>
    /// Only the card code and name are set. The other fields keep their defaults.
    /// </summary>
    public Contract CriaContrato()
    {
        Contract c = new Contract();
        c.CardCode = "C0001";
        c.CardName = "Cliente Teste";
        return c;
    }
    /// <summary>
    /// The item and balances repeat those in the view models and import lines, so a balance check
    /// against this line has enough room for quantity 1 and value 10.
    /// </summary>
    public ContractLine CriaLinhaDoContrato()
    {
        ContractLine d = new ContractLine();
        d.StateRecord = eState.Added;
        d.ItemCode = "I0001";
        d.ItemName = "Item Teste";
        d.QuantityBalance = 10;
        d.LineTotalBalance = 1000;
        // Measurement by value with measurement billing is the combination these import
        // tests run against.
        d.MeasurementByEnum = MeasurementByEnum.ByValue;
        d.BillingTypeEnum = BillingTypeEnum.Measurement;
        return d;
    }

}
