/*
 * Builds the fixtures for undertaking importation tests. It finds the test spreadsheet next to the
 * build output and reads one of its sheets by position through the resolved importation sheet
 * service. It also builds in-memory DataTables for the undertaking, branch, product, owner and
 * beneficiary sheets, each with sample rows or with a single blank row, returns standalone contact
 * and bank account objects, and sets up a repository mock so that its existence and lookup checks
 * succeed. The sample tables link by Id: branches and products point to undertaking 1, owners
 * point to products 1 and 2, and beneficiaries point to owner 1. A test must apply the mock setups
 * before the code under test calls the repository.
 */
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DependencyInjection;
using Moq;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Data;


namespace ContractOne.Tests.DI.Undertakings.Services
{
    /// <summary>
    /// A stateless collection of fixture builders: each call returns new tables and objects, so a
    /// test can change what it receives without affecting other tests.
    /// </summary>
    public class UndertakingImportationHelper
    {
        /// <summary>
        /// Zero-based sheet positions that callers pass to ObtemPlanilha as seqDaPlanilha. They
        /// must follow the sheet order of the workbook returned by
        /// ObtemNomeDeArquivoDeEmpreendimento, because ObtemPlanilha picks the sheet by index, not
        /// by name.
        /// </summary>
        public const int PLANILHA_DE_EMPREENDIMENTOS = 0;
        public const int PLANILHA_DE_FILIAIS = 1;
        public const int PLANILHA_DE_PRODUTOS = 2;
        public const int PLANILHA_DE_PROPRIETARIOS = 3;
        public const int PLANILHA_DE_BENEFICIARIOS = 4;

        public string ObtemNomeDeArquivoDeEmpreendimento()
        {
            // The path depends on the process working directory, so the result changes with where
            // the test runner starts.
            string directory = System.IO.Directory.GetCurrentDirectory();
            // Swaps the "bin\Debug" part of the working directory for the relative path of the
            // workbook. For example, "C:\work\Tests\bin\Debug" becomes
            // "C:\work\Tests\Files\Planilha de Empreendimento Teste.xlsx". If the directory
            // doesn't contain that exact text, with backslashes, Replace changes nothing and the
            // plain directory path is returned.
            string nomeDoArquivo = directory.Replace("bin\\Debug", "Files\\Planilha de Empreendimento Teste.xlsx");

            return nomeDoArquivo;
        }

        /// <summary>
        /// Reads one worksheet into a DataTable. It looks up the sheet's name from its position,
        /// then asks the same service for that sheet's contents. Typical use:
        /// ObtemPlanilha(ObtemNomeDeArquivoDeEmpreendimento(), PLANILHA_DE_PRODUTOS).
        /// </summary>
        public DataTable ObtemPlanilha(string nomeDoArquivo, int seqDaPlanilha)
        {
            // The service comes from the application's dependency container, so the container must
            // be set up before this helper is used.
            IImportationSheetService service = AppContractOneKernel.Resolve<IImportationSheetService>(this);
            // The index selects from the names in workbook order. An index at or past the sheet
            // count fails here, before any data is read.
            string sheetName = service.GetSheetNames(nomeDoArquivo)[seqDaPlanilha];
            // The ImportSpreadSheetType.Librarie value decides how the service reads the file. The
            // returned table is passed back unchanged.
            var dataTable = service.GetSpreadsheet(nomeDoArquivo, sheetName, ImportSpreadSheetType.Librarie);

            return dataTable;
        }

        /// <summary>
        /// Builds an in-memory undertaking sheet with one filled row, so tests can run without
        /// reading the workbook.
        /// </summary>
        public DataTable ObtemTabelaDeDadosEmpreendimento()
        {
            DataTable dataTable = new DataTable();

            // The column names come from Undertaking.FieldsName, so the importer finds these
            // columns under the names it reads. The column types fix how assigned values are
            // stored.
            dataTable.Columns.Add(Undertaking.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(Undertaking.FieldsName.Code, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Name, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Country, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.State, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.County, typeof(int));
            dataTable.Columns.Add(Undertaking.FieldsName.Block, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Address, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Completion, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Number, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.ProductStatusControl, typeof(int));

            // NewRow starts every column as DBNull. Block, Address, Completion and Number are
            // never assigned, so they stay DBNull in the returned row.
            DataRow row = dataTable.NewRow();

            row[Undertaking.FieldsName.Id] = 1;
            row[Undertaking.FieldsName.Code] = "EMP01";
            row[Undertaking.FieldsName.Name] = "EMPREENDIMENTO 01";
            row[Undertaking.FieldsName.ProductStatusControl] = 1;
            row[Undertaking.FieldsName.Country] = "BR";
            row[Undertaking.FieldsName.State] = "GO";
            // County is an int column, unlike Country and State, which are strings. The mock in
            // ConfiguracaoParaCriarEmpreendimento accepts any value for these three fields.
            row[Undertaking.FieldsName.County] = 975;

            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Same columns as ObtemTabelaDeDadosEmpreendimento, but its single row is left fully
        /// DBNull. Rows.Count is 1, not 0, so an importer that loops over rows meets a row with
        /// every required field missing.
        /// </summary>
        public DataTable ObtemTabelaDeDadosEmpreendimentoSemDados()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(Undertaking.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(Undertaking.FieldsName.Code, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Name, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Country, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.State, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.County, typeof(int));
            dataTable.Columns.Add(Undertaking.FieldsName.Block, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Address, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Completion, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.Number, typeof(string));
            dataTable.Columns.Add(Undertaking.FieldsName.ProductStatusControl, typeof(int));

            DataRow row = dataTable.NewRow();

            // The blank row is added on purpose; without it the table would be empty.
            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Two branch rows, both with UndertakingId 1, so they attach to the undertaking row built
        /// by ObtemTabelaDeDadosEmpreendimento. BPLId values 1 and 2 are checked through
        /// ExistBusinessPlace, which ConfiguracaoParaCriarFilial makes return true.
        /// </summary>
        public DataTable ObtemTabelaDeDadosFilial()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.BPLId, typeof(int));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.BPLName, typeof(string));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.UndertakingId, typeof(int));

            DataRow row = dataTable.NewRow();

            row[UndertakingBusinessPlace.FieldsName.Id] = 1;
            row[UndertakingBusinessPlace.FieldsName.BPLId] = 1;
            row[UndertakingBusinessPlace.FieldsName.BPLName] = "TREINAMENTO TESTE";
            row[UndertakingBusinessPlace.FieldsName.UndertakingId] = 1;
            dataTable.Rows.Add(row);

            DataRow row2 = dataTable.NewRow();

            row2[UndertakingBusinessPlace.FieldsName.Id] = 2;
            row2[UndertakingBusinessPlace.FieldsName.BPLId] = 2;
            row2[UndertakingBusinessPlace.FieldsName.BPLName] = "TREINAMENTO TESTE 2";
            row2[UndertakingBusinessPlace.FieldsName.UndertakingId] = 1;
            dataTable.Rows.Add(row2);

            return dataTable;
        }

        /// <summary>
        /// Branch columns with one all-DBNull row, used to exercise missing-field handling for
        /// branches.
        /// </summary>
        public DataTable ObtemTabelaDeDadosFilialSemDados()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.BPLId, typeof(int));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.BPLName, typeof(string));
            dataTable.Columns.Add(UndertakingBusinessPlace.FieldsName.UndertakingId, typeof(int));

            DataRow row = dataTable.NewRow();

            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Builds two product rows under undertaking 1 that form a parent and child pair: PROD1 has
        /// an empty ParentCode and PROD2 names PROD1 as its parent. Place, Comments, the land and
        /// area figures, Weight, CommonCharges and CondominiumFee are never set and stay DBNull.
        /// </summary>
        public DataTable ObtemTabelaDeDadosProduto()
        {
            DataTable dataTable = new DataTable();

            // Column order doesn't matter here because rows are written by name. The land, area
            // and factor columns are decimal.
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.UndertakingId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Code, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Name, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ParentCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.AreaTypeId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ProductUnitTypeId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ActivityGroupId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Postable, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Place, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Comments, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.LeftLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.RightLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.FundLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.FreightLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.AreaTotal, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.PrjCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode2, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode3, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode4, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode5, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CalculationFactor, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Weight, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CommonCharges, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CondominiumFee, typeof(decimal));

            DataRow row = dataTable.NewRow();

            row[UndertakingProduct.FieldsName.Id] = 1;
            row[UndertakingProduct.FieldsName.UndertakingId] = 1;
            row[UndertakingProduct.FieldsName.Code] = "PROD1";
            row[UndertakingProduct.FieldsName.Name] = "SHOPPING";
            // An empty string is a real value, not DBNull, so this row has a ParentCode that is
            // present but blank.
            row[UndertakingProduct.FieldsName.ParentCode] = "";
            row[UndertakingProduct.FieldsName.Postable] = 1;
            row[UndertakingProduct.FieldsName.AreaTypeId] = 1;
            row[UndertakingProduct.FieldsName.AreaTypeId] = 1;
            row[UndertakingProduct.FieldsName.ProductUnitTypeId] = 1;
            row[UndertakingProduct.FieldsName.ActivityGroupId] = 1;
            // The project and cost center codes are resolved through GetProject and GetCenterCost,
            // which ConfiguracaoParaCriarProduto sets to return fixed objects for any code.
            row[UndertakingProduct.FieldsName.PrjCode] = "PRJ";
            row[UndertakingProduct.FieldsName.OcrCode] = "001";
            row[UndertakingProduct.FieldsName.OcrCode2] = "002";
            row[UndertakingProduct.FieldsName.OcrCode3] = "003";
            row[UndertakingProduct.FieldsName.OcrCode4] = "004";
            row[UndertakingProduct.FieldsName.OcrCode5] = "005";
            // A string is assigned to a decimal column, so DataRow must convert "0.5" to a decimal
            // when the value is stored.
            row[UndertakingProduct.FieldsName.CalculationFactor] = "0.5";
            dataTable.Rows.Add(row);

            DataRow row2 = dataTable.NewRow();

            row2[UndertakingProduct.FieldsName.Id] = 2;
            row2[UndertakingProduct.FieldsName.UndertakingId] = 1;
            row2[UndertakingProduct.FieldsName.Code] = "PROD2";
            row2[UndertakingProduct.FieldsName.Name] = "LOJA";
            // Points at the Code of the first row, which makes this row the child of PROD1.
            row2[UndertakingProduct.FieldsName.ParentCode] = "PROD1";
            row2[UndertakingProduct.FieldsName.Postable] = 1;
            row2[UndertakingProduct.FieldsName.AreaTypeId] = 1;
            row2[UndertakingProduct.FieldsName.AreaTypeId] = 1;
            row2[UndertakingProduct.FieldsName.ProductUnitTypeId] = 1;
            row2[UndertakingProduct.FieldsName.ActivityGroupId] = 1;
            row2[UndertakingProduct.FieldsName.PrjCode] = "PRJ";
            row2[UndertakingProduct.FieldsName.OcrCode] = "001";
            row2[UndertakingProduct.FieldsName.OcrCode2] = "002";
            row2[UndertakingProduct.FieldsName.OcrCode3] = "003";
            row2[UndertakingProduct.FieldsName.OcrCode4] = "004";
            row2[UndertakingProduct.FieldsName.OcrCode5] = "005";
            row2[UndertakingProduct.FieldsName.CalculationFactor] = "0.5";
            dataTable.Rows.Add(row2);

            return dataTable;
        }

        /// <summary>
        /// Product columns with one all-DBNull row, used to exercise missing-field handling for
        /// products.
        /// </summary>
        public DataTable ObtemTabelaDeDadosProdutoSemDados()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(UndertakingProduct.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.UndertakingId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Code, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Name, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ParentCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.AreaTypeId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ProductUnitTypeId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.ActivityGroupId, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Postable, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Place, typeof(int));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Comments, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.LeftLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.RightLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.FundLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.FreightLand, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.AreaTotal, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.PrjCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode2, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode3, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode4, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.OcrCode5, typeof(string));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CalculationFactor, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.Weight, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CommonCharges, typeof(decimal));
            dataTable.Columns.Add(UndertakingProduct.FieldsName.CondominiumFee, typeof(decimal));

            DataRow row = dataTable.NewRow();

            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Three owner rows. Product 1 is split between two owners, 60.5 + 39.5 = 100, and product
        /// 2 has one owner at 100. Every row has a non-null EffectiveDateInitial.
        /// </summary>
        public DataTable ObtemTabelaDeDadosProprietario()
        {
            DataTable dataTable = new DataTable();

            // This column is named with a literal string instead of a FieldsName constant, so its
            // name must match the sheet header exactly.
            dataTable.Columns.Add("EffectiveDateInitial", typeof(DateTime));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.UndertakingProductId, typeof(int));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.CardCode, typeof(string));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.CardName, typeof(string));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.PercentageParticipationProduct, typeof(decimal));

            DataRow row = dataTable.NewRow();

            // The dates are taken from the clock when the method is called, so their values change
            // from one run to the next. Row 1 and row 3 use today and row 2 uses tomorrow.
            row["EffectiveDateInitial"] = DateTime.Now.Date;
            row[UndertakingProductOwner.FieldsName.Id] = 1;
            row[UndertakingProductOwner.FieldsName.UndertakingProductId] = 1;
            row[UndertakingProductOwner.FieldsName.CardCode] = "GOV000001";
            row[UndertakingProductOwner.FieldsName.CardName] = "ALFA FINANCEIRA EXEMPLO";
            // A double is stored in a decimal column and converted on assignment.
            row[UndertakingProductOwner.FieldsName.PercentageParticipationProduct] = 60.5;
            dataTable.Rows.Add(row);

            DataRow row2 = dataTable.NewRow();

            row2["EffectiveDateInitial"] = DateTime.Now.AddDays(1).Date;
            row2[UndertakingProductOwner.FieldsName.Id] = 2;
            row2[UndertakingProductOwner.FieldsName.UndertakingProductId] = 1;
            row2[UndertakingProductOwner.FieldsName.CardCode] = "GOV000002";
            row2[UndertakingProductOwner.FieldsName.CardName] = "BETA COMERCIO EXEMPLO";
            row2[UndertakingProductOwner.FieldsName.PercentageParticipationProduct] = 39.5;
            dataTable.Rows.Add(row2);

            DataRow row3 = dataTable.NewRow();

            row3["EffectiveDateInitial"] = DateTime.Now.Date;
            row3[UndertakingProductOwner.FieldsName.Id] = 3;
            row3[UndertakingProductOwner.FieldsName.UndertakingProductId] = 2;
            // The same card code as row 1 but on product 2, so one partner owns shares in two
            // products.
            row3[UndertakingProductOwner.FieldsName.CardCode] = "GOV000001";
            row3[UndertakingProductOwner.FieldsName.CardName] = "ALFA FINANCEIRA EXEMPLO";
            row3[UndertakingProductOwner.FieldsName.PercentageParticipationProduct] = 100;
            dataTable.Rows.Add(row3);

            return dataTable;
        }

        /// <summary>
        /// Owner columns with a single row in which only EffectiveDateInitial is set, to
        /// DateTime.MinValue; every other field is DBNull.
        /// </summary>
        public DataTable ObtemTabelaDeDadosProprietarioSemDados()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("EffectiveDateInitial", typeof(DateTime));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.UndertakingProductId, typeof(int));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.CardCode, typeof(string));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.CardName, typeof(string));
            dataTable.Columns.Add(UndertakingProductOwner.FieldsName.PercentageParticipationProduct, typeof(decimal));

            DataRow row = dataTable.NewRow();

            // DateTime.MinValue is a real value, not DBNull, so the date field is present while
            // every other field in the row is missing.
            row["EffectiveDateInitial"] = DateTime.MinValue;
            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Two beneficiary rows for owner 1 whose rent shares add up to 100: 70.6 + 29.4.
        /// </summary>
        public DataTable ObtemTabelaDeDadosBeneficiario()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CardCode, typeof(string));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CardName, typeof(string));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent, typeof(decimal));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CntctPrsnCode, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.BankAbsEntry, typeof(int));

            DataRow row = dataTable.NewRow();

            row[UndertakingProductBeneficiary.FieldsName.Id] = 1;
            row[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId] = 1;
            row[UndertakingProductBeneficiary.FieldsName.CardCode] = "FOR000011";
            row[UndertakingProductBeneficiary.FieldsName.CardName] = "GAMA SISTEMAS EXEMPLO";
            row[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent] = 70.6;
            // CntctPrsnCode and BankAbsEntry are set to 0 instead of being left DBNull, so both
            // fields are present with a zero value.
            row[UndertakingProductBeneficiary.FieldsName.CntctPrsnCode] = 0;
            row[UndertakingProductBeneficiary.FieldsName.BankAbsEntry] = 0;
            dataTable.Rows.Add(row);

            DataRow row2 = dataTable.NewRow();

            // This row also uses Id 1 and UndertakingProductOwnerId 1, so both beneficiaries share
            // the same Id.
            row2[UndertakingProductBeneficiary.FieldsName.Id] = 1;
            row2[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId] = 1;
            row2[UndertakingProductBeneficiary.FieldsName.CardCode] = "FOR000012";
            row2[UndertakingProductBeneficiary.FieldsName.CardName] = "FULANO SICRANO EXEMPLO";
            row2[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent] = 29.4;
            row2[UndertakingProductBeneficiary.FieldsName.CntctPrsnCode] = 0;
            row2[UndertakingProductBeneficiary.FieldsName.BankAbsEntry] = 0;
            dataTable.Rows.Add(row2);

            return dataTable;
        }

        /// <summary>
        /// Beneficiary columns with one all-DBNull row, used to exercise missing-field handling for
        /// beneficiaries.
        /// </summary>
        public DataTable ObtemTabelaDeDadosBeneficiarioSemDados()
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.Id, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CardCode, typeof(string));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CardName, typeof(string));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent, typeof(decimal));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.CntctPrsnCode, typeof(int));
            dataTable.Columns.Add(UndertakingProductBeneficiary.FieldsName.BankAbsEntry, typeof(int));

            DataRow row = dataTable.NewRow();

            dataTable.Rows.Add(row);

            return dataTable;
        }

        /// <summary>
        /// Returns a new contact with CntctCode 1 on each call, for tests that need a contact
        /// object.
        /// </summary>
        public BusinessPartnerContact ObtemPessoaDeContato()
        {
            return new BusinessPartnerContact()
            {
                CntctCode = 1,
                Name = "teste"
            };
        }

        /// <summary>
        /// Returns a new bank account with AbsEntry 24 on each call. Its CardCode and AbsEntry
        /// don't match any beneficiary row, which use other card codes and BankAbsEntry 0.
        /// </summary>
        public BusinessPartnerBankAccount ObtemContaBancaria()
        {
            return new BusinessPartnerBankAccount()
            {
                AbsEntry = 24,
                CardCode = "FOR000033",
                BankCode = "001",
                Country = "BR",
                Account = "2085-9",
                ControlKey = "",
                AcctName = "",
                Branch = "2085-9",
                BranchChk = ""
            };
        }

        /// <summary>
        /// Makes the country, state and county checks return true for any arguments, so undertaking
        /// rows pass them whatever their values. A test that needs a failure can add a later Setup
        /// for the same call, because Moq uses the most recent matching setup.
        /// </summary>
        public void ConfiguracaoParaCriarEmpreendimento(Mock<IUndertakingImportationRepository> mock)
        {
            mock.Setup(c => c.ExistCountry(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
            mock.Setup(c => c.ExistState(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>())).Returns(true);
            mock.Setup(c => c.ExistCounty(It.IsAny<string>(), It.IsAny<int>())).Returns(true);
        }

        /// <summary>
        /// Makes every business place check return true, whatever the code and id.
        /// </summary>
        public void ConfiguracaoParaCriarFilial(Mock<IUndertakingImportationRepository> mock)
        {
            mock.Setup(c => c.ExistBusinessPlace(It.IsAny<string>(), It.IsAny<int>())).Returns(true);
        }

        /// <summary>
        /// Makes the area type, product type and activity group checks return true for any id. It
        /// also makes GetProject and GetCenterCost return the same two objects for any arguments.
        /// </summary>
        public void ConfiguracaoParaCriarProduto(Mock<IUndertakingImportationRepository> mock)
        {
            // A default-constructed project object; none of its properties are set.
            var project = new Obberel.DI.B1.Projects.ProjectCode();
            // Active is the only property set on the cost center returned for every lookup.
            var costCenter = new Obberel.DI.B1.CenterCosts.CenterCostsCode
            {
                Active = "Y"
            };

            mock.Setup(c => c.ExistAreaType(It.IsAny<int>())).Returns(true);
            mock.Setup(c => c.ExistProductType(It.IsAny<int>())).Returns(true);
            mock.Setup(c => c.ExistActivityGroup(It.IsAny<int>())).Returns(true);
            mock.Setup(c => c.GetProject(It.IsAny<string>(), It.IsAny<string>())).Returns(project);
            mock.Setup(c => c.GetCenterCost(It.IsAny<string>(), It.IsAny<string>())).Returns(costCenter);
        }

        /// <summary>
        /// Makes every business partner check return true, so owner rows with any card code pass
        /// the existence check.
        /// </summary>
        public void ConfiguracaoParaCriarProprietario(Mock<IUndertakingImportationRepository> mock)
        {
            mock.Setup(c => c.ExistBusinessPartner(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
        }
    }
}
