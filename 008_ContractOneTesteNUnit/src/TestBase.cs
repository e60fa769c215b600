/*
 * Base class for database-backed test fixtures. Before each test its SetUp empties the application
 * tables, seeds one buy classification, loads the stored units of measure, saves a Setting
 * pointing at the test company and ensures a company connection. The static DatabaseName, DbServer
 * and ServerType values are shared with DbCreate, which copies them into the Connection.Instance
 * singleton once per run. ConnectSap builds its company from that same singleton, so those
 * parameters must be set before its first call.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using NUnit.Framework;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ContractOne.DependencyInjection;

namespace ContractOneTesteNUnit;

public abstract class TestBase
{
    /// <summary>
    /// Used both as the connection's company database and as CompanyDb of the seeded CompanySource,
    /// so the two agree.
    /// </summary>
    public static string DatabaseName = "SBO_TEST_DEMO";
    // The company database and the DI API on this machine: both stand-ins serve HANA (9) only.
    public static string DbServer = "127.0.0.1:5432";
    /// <summary>
    /// Kept as the numeric value of DbServerType.Hana and passed as ServerType in both AddSettings
    /// and ConnectSap.
    /// </summary>
    public static int ServerType = (int)DbServerType.Hana;

    /// <summary>
    /// Order matters: tables are emptied first, so the classification and Setting added next start
    /// from empty tables. ConnectSap runs last and connects only when the company is not already
    /// connected.
    /// </summary>
    [SetUp]
    public void ContractSetupBase()
    {
        TruncateTables();
        AddClassificationBuy();
        AddEngineers();
        AddUnits();
        AddSettings();
        ConnectSap(); 
    }

    [TearDown]
    public void ContractTearDownBase()
    {
    }

    /// <summary>
    /// Resolves T from the application's dependency container, passing this fixture as the argument
    /// to AppContractOneKernel.Resolve.
    /// </summary>
    public T Resolve<T>()
    {
        return AppContractOneKernel.Resolve<T>(this);

    }

    internal void TruncateTables()
    {
        // UnitMeasure is not in this list, so stored units persist between tests, which AddUnits
        // and the unit tests rely on.
        TruncateTables(
            [
                DBContractOne.CreateObject<Quotation>(),
                DBContractOne.CreateObject<QuotationLine>(),
                DBContractOne.CreateObject<QuotationSupplier>(),
                DBContractOne.CreateObject<QuotationSupplierLine>(),
                DBContractOne.CreateObject<RequestPurchase>(),
                DBContractOne.CreateObject<RequestPurchaseLine>(),
                DBContractOne.CreateObject<RequestPurchaseAtach>(),
                DBContractOne.CreateObject<Setting>(),
                DBContractOne.CreateObject<CompanySource>(),
                DBContractOne.CreateObject<ApprovalSequence>(),
                DBContractOne.CreateObject<Archive>(),
                DBContractOne.CreateObject<Contract>(),
                DBContractOne.CreateObject<ContractLine>(),
                DBContractOne.CreateObject<Apportionment>(),
                DBContractOne.CreateObject<ContractLineBalance>(),
                DBContractOne.CreateObject<ContractDocument>(),
                DBContractOne.CreateObject<ContractDiscountLine>(),
                DBContractOne.CreateObject<ContractDiscountLineBalance>(),
                DBContractOne.CreateObject<ContractTax>(),
                DBContractOne.CreateObject<ContractDownPayment>(),
                DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>(),
                DBContractOne.CreateObject<ContractAdditive>(),
                DBContractOne.CreateObject<ContractAdditiveLine>(),
                DBContractOne.CreateObject<ContractAdditiveDateConclusion>(),
                DBContractOne.CreateObject<ContractAdditiveApproval>(),
                DBContractOne.CreateObject<ContractAdditiveApportionment>(),
                DBContractOne.CreateObject<InstallmentContractAdditive>(),
                DBContractOne.CreateObject<Measurement>(),
                DBContractOne.CreateObject<MeasurementApproval>(),
                DBContractOne.CreateObject<ContractAdditiveDocument>(),
                DBContractOne.CreateObject<MeasurementDiscount>(),
                DBContractOne.CreateObject<MeasurementLineTax>(),
                DBContractOne.CreateObject<MeasurementLine>(),
                DBContractOne.CreateObject<MeasurementStatus>(),
                DBContractOne.CreateObject<MeasurementTax>(),
                DBContractOne.CreateObject<MeasurementDocument>(),
                DBContractOne.CreateObject<ApprovalSequence>(),
                DBContractOne.CreateObject<ApprovalSequenceUser>(),
                DBContractOne.CreateObject<ApprovalFlow>(),
                DBContractOne.CreateObject<ApprovalPatternSeqUser>(),
                DBContractOne.CreateObject<ApprovalPatternSeq>(),
                DBContractOne.CreateObject<ApprovalPatternRange>(),
                DBContractOne.CreateObject<ApprovalPattern>(),
                DBContractOne.CreateObject<Installment>(),
                DBContractOne.CreateObject<FinancialIndex>(),
                DBContractOne.CreateObject<FinancialIndexQuotation>(),
                DBContractOne.CreateObject<DocumentImport>(),
                DBContractOne.CreateObject<DocumentImportLine>(),
                DBContractOne.CreateObject<DocumentImportReason>(),
                DBContractOne.CreateObject<IntegrationDataHist>(),
                DBContractOne.CreateObject<DocumentSheet>(),
                DBContractOne.CreateObject<DocumentLineSheet>(),
                DBContractOne.CreateObject<SheetDataHist>(),
                DBContractOne.CreateObject<ClassificationUser>()
            ]);
    }

    /// <summary>
    /// Builds one "truncate table [db]..[table]" statement per adapter from its DBName and
    /// TableName and runs them in array order. An empty array runs nothing, and the first failing
    /// statement throws, leaving later tables untouched.
    /// </summary>
    internal void TruncateTables(params TableAdapter[] pTables)
    {
        var conn = Connection.Instance;
        pTables.ToList().ForEach(c => conn.SqlServerExecute(
            string.Format("truncate table [{0}]..[{1}]", c.DBName, c.TableName), null));
    }

    internal List<Classification> ClassificationsBuys { get; set; }
    internal List<UnitMeasure> Units { get; set; }

    internal void AddClassificationBuy()
    {
        // A new list each SetUp, so it holds only the classification added for the current test.
        ClassificationsBuys = [];
        var ncm = DBContractOne.CreateObject<Classification>();
        ncm.Name = "Teste de Classficação de Compra 1";
        ncm.TypeEnum = ClassificationTypeEnum.Buy;
        ncm.Add();
        ncm.GetByKey();
        ClassificationsBuys.Add(ncm);
    }

    private void AddEngineers()
    {
    }

    private void AddUnits()
    {
        // Reads whatever units are already stored rather than creating any.
        Units = DBContractOne.GetAll<UnitMeasure>();
    }

    private void AddSettings()
    {
        var setting = DBContractOne.CreateObject<Setting>();

        setting.CompanyFromEnum = CompanyFromEnum.SboCompany;
        // Id 4 and BusinessPlaceId 3 are fixed values; only CompanyDb and ServerType come from the
        // shared static settings.
        setting.Companies.Add(new CompanySource
        {
            Id = 4,
            CompanyName = "DEMO IMOVEIS",
            CompanyDb = DatabaseName,
            UserName = "manager",
            Password = "manager",
            BusinessPlaceId = 3,
            ServerType = ServerType
        });
        setting.Add();
    }

    public static void ConnectSap()
    {
       var x = Connection.Instance.ConnectionParameter;
        if (Connection.Instance.ConnectionParameter.Database == "master" || Connection.Instance.ConnectionParameter.Database == null)
            Connection.Instance.ConnectionParameter = x;
        Company company;
        // When a company object from the UI exists it is reused. Otherwise a DI company is built
        // from the connection's CompanyDb, UserName and Password with the shared ServerType, then
        // passed to SboCompany.Initialize.
        if (SboCompany.SboCompanyFromUi == null)
        {
            
            company =
                SboCompany.GetDiCompany(
                    new CompanySource() {CompanyDb = x.CompanyDb, Password = x.Password, UserName = x.UserName,ServerType = ServerType}, true);
            SboCompany.Initialize(company);
        }
        else
            company = SboCompany.SboCompanyFromUi;

        // Checking Connected first lets ConnectSap run from DbCreate and from every SetUp without
        // connecting twice.
        if (!company.Connected)
            company.Connect();
    }
}
