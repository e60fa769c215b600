/*
 * Imports undertakings from five spreadsheet tables (undertakings, business places, products,
 * owners and beneficiaries) and saves them in two phases. In the first phase, Save calls
 * CreateUndertakingsImport, which turns each undertaking row into an UndertakingImport. Child rows
 * are attached by matching their parent-id columns against the temporary ids read from the sheets'
 * Id columns, and every object is checked for required cells and then against the company database
 * through the repository. A row that fails is recorded in UndertakingsNotImporteds. If any row
 * failed, nothing is saved; otherwise SaveUndertakings persists each tree. Progress goes out
 * through the three events, and the two public lists are shared results that Save clears first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using ContractOne.DI.Properties;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Projects;
using Obberel.Framework;

namespace ContractOne.DI.Undertakings.Services {
    public class UndertakingImportationService : IUndertakingImportationService, IProcess {
        /// <summary>
        /// Column of the owner sheet that has no counterpart in UndertakingProductOwner.FieldsName.
        /// It is read into EffectiveDateInitialTemp, and SaveUndertakings groups owners by that
        /// value to build product periods.
        /// </summary>
        private const string EFFECTIVE_DATE_INITIAL = "EffectiveDateInitial";
        /// <summary>
        /// Decimal places kept when rounding owner and beneficiary participation percentages.
        /// </summary>
        private const int SIX_DECIMAL_PLACES = 6;
        /// <summary>
        /// Collaborators injected through the constructor and never reassigned. The repository is
        /// the source for every existence check and for the default product used as a parent code.
        /// </summary>
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetValidations _spreadSheetValidations;
        private IPercentageCalculator _percentageCalculator;
        private IUndertakingService _undertakingServ;
        private IUndertakingProductService _undertakingProductServ;
        private IUndertakingProductPeriodService _undertakingProductPeriodServ;
        private IUndertakingImportationRepository _undertakingImportationRep;

        /// <summary>
        /// Progress events. OnStartProcessDoc always carries 0 percent, OnEndProcessDoc always
        /// carries 100 percent, and OnProcessDoc carries the running percentage computed by
        /// _percentageCalculator.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// Stores the collaborators and starts both result lists empty, so
        /// HasUndertakingNotImported can be read before any import has run.
        /// </summary>
        public UndertakingImportationService(IPercentageCalculator percentageCalculator,
                                             IDirectoryHelper directoryHelper,
                                             ISpreadSheetValidations spreadSheetValidations,
                                             IUndertakingService undertakingServ,
                                             IUndertakingProductService undertakingProductServ,
                                             IUndertakingProductPeriodService undertakingProductPeriodServ,
                                             IUndertakingImportationRepository undertakingImportationRep) {
            _directoryHelper = directoryHelper;
            _spreadSheetValidations = spreadSheetValidations;
            _percentageCalculator = percentageCalculator;
            _undertakingServ = undertakingServ;
            _undertakingProductServ = undertakingProductServ;
            _undertakingProductPeriodServ = undertakingProductPeriodServ;
            _undertakingImportationRep = undertakingImportationRep;

            Undertakings = new List<Undertaking>();
            UndertakingsNotImporteds = new List<UndertakingNotImported>();
        }

        /// <summary>
        /// Filled by SaveUndertakings only when no undertaking in the batch failed, so it is either
        /// empty or holds the whole successful batch.
        /// </summary>
        public List<Undertaking> Undertakings { get; set; }
        public List<UndertakingNotImported> UndertakingsNotImporteds { get; set; }
        /// <summary>
        /// True as soon as any undertaking has failed. Save uses it to skip saving entirely when
        /// the build phase had errors.
        /// </summary>
        public bool HasUndertakingNotImported => UndertakingsNotImporteds.Any();

        /// <summary>
        /// Column names read from the undertaking sheet by CreateUndertaking and
        /// CreateProductExtraCostNotImported. Each get returns a new list, so callers can change it
        /// without affecting later calls.
        /// </summary>
        public List<string> UndertakingColumns {
            get {
                return new List<string>(){
                    Undertaking.FieldsName.Id,
                    Undertaking.FieldsName.Code,
                    Undertaking.FieldsName.Name,
                    Undertaking.FieldsName.Country,
                    Undertaking.FieldsName.State,
                    Undertaking.FieldsName.County,
                    Undertaking.FieldsName.Block,
                    Undertaking.FieldsName.Address,
                    Undertaking.FieldsName.Completion,
                    Undertaking.FieldsName.Number,
                    Undertaking.FieldsName.ProductStatusControl,
                };
            }
        }

        /// <summary>
        /// Column names of the business place sheet; the UndertakingId column links each row to an
        /// undertaking's sheet Id.
        /// </summary>
        public List<string> BusinesPlacesColumns {
            get {
                return new List<string>(){
                    UndertakingBusinessPlace.FieldsName.Id,
                    UndertakingBusinessPlace.FieldsName.BPLId,
                    UndertakingBusinessPlace.FieldsName.BPLName,
                    UndertakingBusinessPlace.FieldsName.UndertakingId,
                };
            }
        }

        /// <summary>
        /// Column names of the product sheet. UndertakingId links a product to its undertaking, and
        /// Id is the key that owner rows refer to.
        /// </summary>
        public List<string> ProductColumns {
            get {
                return new List<string>(){
                    UndertakingProduct.FieldsName.Id,
                    UndertakingProduct.FieldsName.UndertakingId,
                    UndertakingProduct.FieldsName.Code,
                    UndertakingProduct.FieldsName.Name,
                    UndertakingProduct.FieldsName.ParentCode,
                    UndertakingProduct.FieldsName.AreaTypeId,
                    UndertakingProduct.FieldsName.ProductUnitTypeId,
                    UndertakingProduct.FieldsName.ActivityGroupId,
                    UndertakingProduct.FieldsName.Postable,
                    UndertakingProduct.FieldsName.Place,
                    UndertakingProduct.FieldsName.Comments,
                    UndertakingProduct.FieldsName.LeftLand,
                    UndertakingProduct.FieldsName.RightLand,
                    UndertakingProduct.FieldsName.FundLand,
                    UndertakingProduct.FieldsName.FreightLand,
                    UndertakingProduct.FieldsName.AreaTotal,
                    UndertakingProduct.FieldsName.PrjCode,
                    UndertakingProduct.FieldsName.OcrCode,
                    UndertakingProduct.FieldsName.OcrCode2,
                    UndertakingProduct.FieldsName.OcrCode3,
                    UndertakingProduct.FieldsName.OcrCode4,
                    UndertakingProduct.FieldsName.OcrCode5,
                    UndertakingProduct.FieldsName.CalculationFactor,
                    UndertakingProduct.FieldsName.Weight,
                    UndertakingProduct.FieldsName.CommonCharges,
                    UndertakingProduct.FieldsName.CondominiumFee
                };
            }
        }

        /// <summary>
        /// Owner sheet columns: the extra effective-date column first, then the entity's fields.
        /// UndertakingProductId refers to a product sheet Id.
        /// </summary>
        public List<string> OwnerColumns {
            get {
                return new List<string>(){
                    EFFECTIVE_DATE_INITIAL,
                    UndertakingProductOwner.FieldsName.Id,
                    UndertakingProductOwner.FieldsName.UndertakingProductId,
                    UndertakingProductOwner.FieldsName.CardCode,
                    UndertakingProductOwner.FieldsName.CardName,
                    UndertakingProductOwner.FieldsName.PercentageParticipationProduct
                };
            }
        }

        /// <summary>
        /// Beneficiary sheet columns. UndertakingProductOwnerId refers to an owner sheet Id;
        /// CntctPrsnCode and BankAbsEntry are optional references resolved during import.
        /// </summary>
        public List<string> BeneficiaryColumns {
            get {
                return new List<string>(){
                    UndertakingProductBeneficiary.FieldsName.Id,
                    UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId,
                    UndertakingProductBeneficiary.FieldsName.CardCode,
                    UndertakingProductBeneficiary.FieldsName.CardName,
                    UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent,
                    UndertakingProductBeneficiary.FieldsName.CntctPrsnCode,
                    UndertakingProductBeneficiary.FieldsName.BankAbsEntry
                };
            }
        }

        /// <summary>
        /// Writes the workbook stored in the project resources into targetPath as an .xlsx file
        /// whose name is the localized form of the title string.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath) {
            var name = "Planilha de Empreendimento".i18n();
            var file = $"{name}.xlsx";

            _directoryHelper.SaveFileInDirectory(targetPath, file, Resources.Planilha_de_Empreendimento);
        }

        /// <summary>
        /// Entry point for an import. It rebuilds both result lists, builds every undertaking tree,
        /// and saves only if all of them built without error, so the build phase is all or nothing.
        /// Only the undertaking sheet is checked for null; the other four tables are used as given.
        /// </summary>
        public void Save(DataTable sheetUndertaking,
                         DataTable sheetBusinessPlace,
                         DataTable sheetProduct,
                         DataTable sheetOwner,
                         DataTable sheetBeneficiary) {
            if (sheetUndertaking == null) return;

            // The start event resets the progress display to 0 before the per-row percentages
            // arrive from CreateUndertakingsImport.
            SetOnStartProcessDoc("Criando empreendimentos...");

            // Clearing both lists makes the results describe only this call. SaveUndertakings does
            // not clear them itself.
            Undertakings.Clear();
            UndertakingsNotImporteds.Clear();

            // AsEnumerable only wraps the tables. The Where filters in CreateUndertakingsImport
            // scan these sequences again for every undertaking, product and owner.
            var businessPlaces = sheetBusinessPlace.AsEnumerable();
            var products = sheetProduct.AsEnumerable();
            var owners = sheetOwner.AsEnumerable();
            var beneficiaries = sheetBeneficiary.AsEnumerable();

            var undertakings = CreateUndertakingsImport(sheetUndertaking, businessPlaces, products, owners, beneficiaries);

            // The end event is raised even when the import stops on the next line, so a listener
            // always sees the build phase finish.
            SetOnEndProcessDoc("Finalizando criação...");
            if (HasUndertakingNotImported) return;

            SetOnStartProcessDoc("Salvando empreendimentos...");
            // Reached only when every row built successfully. Failures while saving are collected
            // separately by SaveUndertakings.
            SaveUndertakings(undertakings);
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Persists each UndertakingImport in a fixed order. The undertaking is added first so its
        /// Id can be copied to its products. Each product is added, then its owners are grouped by
        /// effective date and each group becomes one saved period. For example, three owners, two
        /// with date A and one with a later date B, give two periods: A with two owners, then B
        /// with one. An exception stops work on the current undertaking only, and it is recorded as
        /// not imported.
        /// </summary>
        public void SaveUndertakings(List<UndertakingImport> undertakingImports) {
            var undertakings = new List<Undertaking>();

            foreach (var undertakingImport in undertakingImports) {
                try {
                    var undertaking = undertakingImport.Undertaking;
                    _undertakingServ.Add(undertaking, false);

                    // Lazy filter on the import's own product list. It is enumerated by IsEmpty,
                    // by SetParentCode and by the foreach. Each pass yields the same product
                    // objects, so parent codes set by SetParentCode are visible in the loop.
                    var products = undertakingImport.Products.Where(c => c.UndertakingTempId.Equals(undertaking.TempId));

                    if (!products.IsEmpty()) {
                        // Runs before any product is added, so products with a blank parent code
                        // are saved with the default product's code. It throws if the undertaking
                        // has no default product, which fails the whole undertaking.
                        SetParentCode(undertaking, products);

                        foreach (var product in products) {
                            // The real Id exists only after _undertakingServ.Add, which is why
                            // products are linked here and not while the sheet was read.
                            product.UndertakingId = undertaking.Id;
                            _undertakingProductServ.Add(product, false);

                            var owners = undertakingImport.Owners.Where(c => c.ProductTempId.Equals(product.TempId));
                            // Owners with the same truncated date fall into one group. OrderBy on
                            // the date key creates periods from earliest to latest.
                            var ownersGrouped = owners.GroupBy(c => c.EffectiveDateInitialTemp).OrderBy(c => c.Key);

                            foreach (var groupOwner in ownersGrouped) {
                                // The template period carries only the group's date and the saved
                                // product's Id. The period service builds the actual period from
                                // it.
                                var period = DBContractOne.CreateObject<UndertakingProductPeriod>();
                                period.EffectiveDateInitial = groupOwner.Key;
                                period.ProductId = product.Id;

                                var productPeriod = _undertakingProductPeriodServ.CreateProductPeriodBy(period);

                                foreach (var owner in groupOwner) {
                                    // Beneficiaries are matched by the owner's sheet Id, so each
                                    // owner takes every beneficiary row that names that Id.
                                    var beneficiarys = undertakingImport.Beneficiaries.Where(c => c.OwnerTempId.Equals(owner.TempId));
                                    owner.Beneficiaries.AddRange(beneficiarys);
                                    productPeriod.Owners.Add(owner);
                                }

                                // The period is saved for this product before being added to
                                // product.Periods and before the product update below.
                                _undertakingProductPeriodServ.SaveProductPeriod(product, productPeriod);
                                product.Periods.Add(productPeriod);

                                // These steps run once per date group. Each time, the product is
                                // confirmed and updated with all periods added so far, and then
                                // every period in product.Periods has its state set to Canceled.
                                // So on the next group's update, the earlier periods carry
                                // Canceled state and only the new one does not.
                                product.StateRecord = Obberel.DI.eState.Confirmed;
                                _undertakingProductServ.Update(product, true);
                                product.Periods.ForEach(p => p.StateRecord = Obberel.DI.eState.Canceled);
                            }
                        }
                    }

                    // Reached only if every step above succeeded; the list is local until the end
                    // of the loop.
                    undertakings.Add(undertaking);
                } catch (Exception ex) {
                    // The failed undertaking is described from its built object, including its
                    // sheet TempId as Id, together with the exception message.
                    UndertakingsNotImporteds.Add(
                        CreateProductExtraCostNotImported(undertakingImport, ex.Message));
                } finally {
                    // The finally block reports progress for each import, whether it succeeded or
                    // failed, so the percentage reaches the end of the list.
                    SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(undertakingImports, undertakingImport));
                }
            }

            // Checks the shared list, so any failure, including one from the build phase when
            // called directly, keeps Undertakings from being filled.
            if (!HasUndertakingNotImported)
                this.Undertakings.AddRange(undertakings);
        }

        /// <summary>
        /// Fetches the undertaking's default product from the repository and writes its Code into
        /// every product whose ParentCode is null or empty. A cell left blank in the sheet arrives
        /// here as an empty string, because DBNull converts to an empty string.
        /// </summary>
        public void SetParentCode(Undertaking undertaking, IEnumerable<UndertakingProduct> products) {
            var defaultProduct = _undertakingImportationRep.GetDefaultProduct(undertaking);
            if (defaultProduct == null)
                throw new Exception("Produto padrão não encontrado".i18n());

            // ToList forces evaluation so the assignment runs over a fixed list.
            var listProducts = products.Where(c => string.IsNullOrEmpty(c.ParentCode)).ToList();
            listProducts.ForEach(c => c.ParentCode = defaultProduct.Code);
        }

        /// <summary>
        /// Builds one UndertakingImport for each undertaking row, attaching business places,
        /// products, owners of those products and beneficiaries of those owners by sheet-id
        /// matching. Matching uses the whole child sheet each time. Child rows whose parent id
        /// matches no row are ignored. Two undertaking rows with the same Id would both receive the
        /// same children.
        /// </summary>
        public List<UndertakingImport> CreateUndertakingsImport(DataTable sheetUndertaking,
                                                          EnumerableRowCollection<DataRow> sheetBusinessPlaces,
                                                          EnumerableRowCollection<DataRow> sheetProducts,
                                                          EnumerableRowCollection<DataRow> sheetOwners,
                                                          EnumerableRowCollection<DataRow> sheetBeneficiaries) {
            // This check is outside the per-row try, so its exception reaches Save's caller
            // instead of becoming a not-imported entry.
            if (sheetUndertaking.IsNullOrDbNull() || decimal.Zero.Equals(sheetUndertaking.Rows.Count))
                throw new Exception("Empreendimento não contêm dados.".i18n());

            // The company database name is read once and passed to every lookup made for this
            // batch.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var count = sheetUndertaking.Rows.Count;
            var current = 0;
            var undertakingImports = new List<UndertakingImport>();

            // Each row has its own try, so one bad row does not stop the others. With 4 rows,
            // progress is reported for current values 1, 2, 3 and 4 out of 4.
            foreach (DataRow rowUndertaking in sheetUndertaking.Rows) {
                try {
                    var undertakingImport = new UndertakingImport();
                    var undertaking = CreateUndertaking(rowUndertaking, companyDb);

                    // Business places belong to this undertaking when their UndertakingId cell
                    // equals the undertaking's sheet Id (TempId).
                    var businessPlaces = sheetBusinessPlaces.Where(p => p[UndertakingBusinessPlace.FieldsName.UndertakingId].To<int>() == undertaking.TempId);
                    var businessPlacesUndaking = CreateBusinessPlaces(businessPlaces, companyDb);
                    undertaking.BusinessPlaces.AddRange(businessPlacesUndaking);

                    // Lazy filter that is enumerated once by the product loop below.
                    var productsUndertaking = sheetProducts.Where(p => p[UndertakingProduct.FieldsName.UndertakingId].To<int>() == undertaking.TempId);
                    undertakingImport.Undertaking = undertaking;

                    foreach (var rowProduct in productsUndertaking) {
                        var product = CreateUndertakingProduct(rowProduct, companyDb);
                        // Owner rows are matched against the product's sheet Id across the whole
                        // owner sheet, not only within this undertaking, so product Ids must be
                        // unique across the entire product sheet.
                        var ownersUndertakingProd = sheetOwners.Where(o => o[UndertakingProductOwner.FieldsName.UndertakingProductId].To<int>() == product.TempId);
                        
                        // The catch is per undertaking, so throwing here discards the whole
                        // undertaking row, not only this product.
                        if (product.Postable == false && ownersUndertakingProd.Any()) {
                            throw new Exception("Há proprietários vinculados a um produto informado como não ativo. Somente produtos ativos podem ter proprietários.");
                        }

                        // Products, owners and beneficiaries are kept in flat lists on the import.
                        // SaveUndertakings rebuilds the hierarchy from the temp ids.
                        undertakingImport.Products.Add(product);

                        foreach (var rowBusinessPartner in ownersUndertakingProd) {
                            var owner = CreateUndertakingProductOwner(rowBusinessPartner, companyDb);
                            // Beneficiary rows are matched against the owner's sheet Id across the
                            // whole beneficiary sheet.
                            var beneficiariesOwner = sheetBeneficiaries.Where(b => b[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId].To<int>() == owner.TempId);

                            undertakingImport.Owners.Add(owner);

                            foreach (var rowContacts in beneficiariesOwner) {
                                var contact = CreateUndertakingProductBeneficiary(rowContacts, companyDb);
                                undertakingImport.Beneficiaries.Add(contact);
                            }
                        }
                    }

                    // Added only after the whole tree built without error. A partly built import
                    // is discarded when an exception jumps to the catch.
                    undertakingImports.Add(undertakingImport);
                } catch (Exception ex) {
                    // This overload reads the raw row, because the undertaking object may not
                    // exist when CreateUndertaking itself failed.
                    UndertakingsNotImporteds.Add(
                        CreateProductExtraCostNotImported(rowUndertaking, ex.Message));
                } finally {
                    // The counter advances in finally, so failed rows also count toward the
                    // percentage.
                    current++;
                    SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(current, count));
                }
            }

            return undertakingImports;
        }

        /// <summary>
        /// Checks the required cells first, then maps the row onto a new entity, runs the entity's
        /// own Validate, and only then checks country, state and county against the company
        /// database. Any failure throws to the row-level catch.
        /// </summary>
        public Undertaking CreateUndertaking(DataRow row, string companyDb) {
            ValidFieldsUndertaking(row);

            var countryCode = row[Undertaking.FieldsName.Country].ToString();
            var stateCode = row[Undertaking.FieldsName.State].ToString();
            var countyId = row[Undertaking.FieldsName.County].To<int>();

            var undertaking = DBContractOne.CreateObject<Undertaking>();
            // TempId holds the sheet Id, the key that child rows use. The database Id is available
            // only after the undertaking is added in SaveUndertakings.
            undertaking.TempId = row[Undertaking.FieldsName.Id].To<int>();
            undertaking.Code = row[Undertaking.FieldsName.Code].ToString();
            undertaking.Name = row[Undertaking.FieldsName.Name].ToString();
            undertaking.Country = countryCode;
            undertaking.State = stateCode;
            undertaking.County = countyId;
            undertaking.Block = row[Undertaking.FieldsName.Block].ToString();
            undertaking.Address = row[Undertaking.FieldsName.Address].ToString();
            undertaking.Completion = row[Undertaking.FieldsName.Completion].ToString();
            undertaking.Number = row[Undertaking.FieldsName.Number].ToString();
            undertaking.ProductStatusControl = row[Undertaking.FieldsName.ProductStatusControl].To<int>();
            undertaking.Validate();

            // The state check needs the country code, because a state is looked up within its
            // country.
            ValidCountry(companyDb, countryCode);
            ValidState(companyDb, stateCode, countryCode);
            ValidCounty(companyDb, countyId);

            return undertaking;
        }

        /// <summary>
        /// Converts each matched business place row in turn; the first row that fails throws and
        /// fails the whole undertaking.
        /// </summary>
        public List<UndertakingBusinessPlace> CreateBusinessPlaces(EnumerableRowCollection<DataRow> sheetBusinessPlaces, string companyDb) {
            var undertakingBusinessPlaces = new List<UndertakingBusinessPlace>();

            foreach (var rowBusinessPlace in sheetBusinessPlaces)
                undertakingBusinessPlaces.Add(CreateBusinesPlace(rowBusinessPlace, companyDb));

            return undertakingBusinessPlaces;
        }

        /// <summary>
        /// Validates the required cells, maps the row, runs the entity's Validate, and then checks
        /// the branch id against the company database.
        /// </summary>
        public UndertakingBusinessPlace CreateBusinesPlace(DataRow row, string companyDb) {
            ValidFieldsBusinesPlace(row);
            
            var bplId = row[UndertakingBusinessPlace.FieldsName.BPLId].To<int>();
            var undertakingBusinessPlace = DBContractOne.CreateObject<UndertakingBusinessPlace>();
            undertakingBusinessPlace.TempId = row[UndertakingBusinessPlace.FieldsName.Id].To<int>();
            // Kept as a temp id copied from the row; it links the place to its undertaking's sheet
            // Id.
            undertakingBusinessPlace.UndertakingTempId = row[UndertakingBusinessPlace.FieldsName.UndertakingId].To<int>();
            undertakingBusinessPlace.BPLId = bplId;
            undertakingBusinessPlace.BPLName = row[UndertakingBusinessPlace.FieldsName.BPLName].ToString();
            undertakingBusinessPlace.Validate();

            ValidBusinesPlace(companyDb, bplId);

            return undertakingBusinessPlace;
        }

        /// <summary>
        /// Maps a product row after checking its required cells and the Postable value. It then
        /// runs the entity's Validate, followed by lookups of area type, unit type, activity group,
        /// project and the five cost centers.
        /// </summary>
        public UndertakingProduct CreateUndertakingProduct(DataRow row, string companyDb) {
            ValidFieldsUndertakingProduct(row);

            var areaTypeId = row[UndertakingProduct.FieldsName.AreaTypeId].To<int>();
            var productTypeId = row[UndertakingProduct.FieldsName.ProductUnitTypeId].To<int>();
            var activityGroupId = row[UndertakingProduct.FieldsName.ActivityGroupId].To<int>();
            var prjCode = row[UndertakingProduct.FieldsName.PrjCode].ToString();

            var product = DBContractOne.CreateObject<UndertakingProduct>();
            product.TempId = row[UndertakingProduct.FieldsName.Id].To<int>();
            product.UndertakingTempId = row[UndertakingProduct.FieldsName.UndertakingId].To<int>();
            product.Code = row[UndertakingProduct.FieldsName.Code].ToString();
            product.Name = row[UndertakingProduct.FieldsName.Name].ToString();
            // May be empty here. SetParentCode later fills blank values with the default product's
            // code.
            product.ParentCode = row[UndertakingProduct.FieldsName.ParentCode].ToString();
            product.AreaTypeId = areaTypeId;
            product.ProductUnitTypeId = productTypeId;
            product.ActivityGroupId = activityGroupId;
            product.Postable = decimal.Zero.Equals(row[UndertakingProduct.FieldsName.Postable].To<int>()) ? false : true;
            product.Place = row[UndertakingProduct.FieldsName.Place].ToString();
            product.Comments = row[UndertakingProduct.FieldsName.Comments].ToString();
            // Numeric land and area cells are converted to decimal without a prior type check;
            // only Id, UndertakingId, Code and Name are checked by ValidFieldsUndertakingProduct.
            product.LeftLand = row[UndertakingProduct.FieldsName.LeftLand].To<decimal>();
            product.RightLand = row[UndertakingProduct.FieldsName.RightLand].To<decimal>();
            product.FundLand = row[UndertakingProduct.FieldsName.FundLand].To<decimal>();
            product.FreightLand = row[UndertakingProduct.FieldsName.FreightLand].To<decimal>();
            product.AreaTotal = row[UndertakingProduct.FieldsName.AreaTotal].To<decimal>();
            product.PrjCode = prjCode;
            product.OcrCode = row[UndertakingProduct.FieldsName.OcrCode].ToString();
            product.OcrCode2 = row[UndertakingProduct.FieldsName.OcrCode2].ToString();
            product.OcrCode3 = row[UndertakingProduct.FieldsName.OcrCode3].ToString();
            product.OcrCode4 = row[UndertakingProduct.FieldsName.OcrCode4].ToString();
            product.OcrCode5 = row[UndertakingProduct.FieldsName.OcrCode5].ToString();
            product.CalculationFactor = row[UndertakingProduct.FieldsName.CalculationFactor].To<decimal>();
            product.Weight = row[UndertakingProduct.FieldsName.Weight].To<decimal>();
            product.CommonCharges = row[UndertakingProduct.FieldsName.CommonCharges].To<decimal>();
            product.CondominiumFee = row[UndertakingProduct.FieldsName.CondominiumFee].To<decimal>();
            product.Validate();

            // Each lookup throws on the first unknown or inactive reference, which fails the whole
            // undertaking row.
            ValidAreaType(areaTypeId);
            ValidProductType(productTypeId);
            ValidActivityGroupId(activityGroupId);
            ValidProject(companyDb, prjCode);
            ValidDimensons(companyDb, product);

            return product;
        }

        /// <summary>
        /// Maps an owner row after all six owner columns pass the field checks. It then checks that
        /// the business partner code exists in the company database.
        /// </summary>
        public UndertakingProductOwner CreateUndertakingProductOwner(DataRow row, string companyDb) {
            ValidFieldsUndertakingProductOwner(row);

            var cardCode = row[UndertakingProductOwner.FieldsName.CardCode].ToString();

            var owner = DBContractOne.CreateObject<UndertakingProductOwner>();
            owner.TempId = row[UndertakingProductOwner.FieldsName.Id].To<int>();
            owner.ProductTempId = row[UndertakingProductOwner.FieldsName.UndertakingProductId].To<int>();
            // Truncating to Date means owners whose effective dates differ only in time of day
            // fall into the same period group.
            owner.EffectiveDateInitialTemp = row[EFFECTIVE_DATE_INITIAL].To<DateTime>().Date;
            owner.CardCode = cardCode;
            owner.CardName = row[UndertakingProductOwner.FieldsName.CardName].ToString();
            // Math.Round defaults to banker's rounding, so 0.0000005 becomes 0.000000 and
            // 0.0000015 becomes 0.000002.
            owner.PercentageParticipationProduct = Math.Round(row[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].To<decimal>(), SIX_DECIMAL_PLACES);
            owner.Validate();

            ValidBusinessPartner(companyDb, cardCode);

            return owner;
        }

        /// <summary>
        /// Maps a beneficiary row. The optional contact person and bank account are resolved before
        /// Validate, so validation sees their looked-up values; the business partner check comes
        /// last.
        /// </summary>
        public UndertakingProductBeneficiary CreateUndertakingProductBeneficiary(DataRow row, string companyDb) {
            ValidFieldsUndertakingProductBeneficiary(row);

            var cardCode = row[UndertakingProductBeneficiary.FieldsName.CardCode].ToString();
            var contactPrsnCode = row[UndertakingProductBeneficiary.FieldsName.CntctPrsnCode].To<int>();
            var bankAbsEntry = row[UndertakingProductBeneficiary.FieldsName.BankAbsEntry].To<int>();

            var beneficiary = DBContractOne.CreateObject<UndertakingProductBeneficiary>();
            beneficiary.TempId = row[UndertakingProductBeneficiary.FieldsName.Id].To<int>();
            beneficiary.OwnerTempId = row[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId].To<int>();
            beneficiary.CardCode = cardCode;
            beneficiary.CardName = row[UndertakingProductBeneficiary.FieldsName.CardName].ToString();
            beneficiary.PercentageParticipationRent = Math.Round(row[UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent].To<decimal>(), SIX_DECIMAL_PLACES);

            // A zero code leaves the contact fields unset; any other code must exist, or the whole
            // undertaking fails.
            SetCntctPrsn(companyDb, contactPrsnCode, beneficiary);
            SetBank(companyDb, bankAbsEntry, beneficiary);

            beneficiary.Validate();

            ValidBusinessPartner(companyDb, cardCode);

            return beneficiary;
        }

        /// <summary>
        /// The int is cast to decimal before the comparison, so a code of 0 returns at once and
        /// leaves the beneficiary's contact fields untouched. Otherwise the contact person is
        /// looked up, and its code and name are copied.
        /// </summary>
        public void SetCntctPrsn(string companyDb, int contactPrsnCode, UndertakingProductBeneficiary beneficiary) {
            decimal zero = Decimal.Zero;
            if(zero.Equals((decimal)contactPrsnCode))
            {
                return;
            }
            var contactPrsn = GetContactPerson(companyDb, contactPrsnCode);
            beneficiary.CntctPrsnCode = contactPrsn.CntctCode;
            beneficiary.CntctPrsnName = contactPrsn.Name;
        }

        /// <summary>
        /// Uses the same zero rule as SetCntctPrsn. A non-zero entry must resolve to a bank
        /// account, whose entry, bank code, account, account name and branch are then copied onto
        /// the beneficiary.
        /// </summary>
        public void SetBank(string companyDb, int bankAbsEntry, UndertakingProductBeneficiary beneficiary) {
            decimal zero = Decimal.Zero;
            if(zero.Equals((decimal)bankAbsEntry))
            {
                return;
            }
            var bankAccount = GetBankAccount(companyDb, bankAbsEntry);
            beneficiary.BankAbsEntry = bankAccount.AbsEntry;
            beneficiary.BankCode = bankAccount.BankCode;
            beneficiary.BankAccount = bankAccount.Account;
            beneficiary.BankAccountName = bankAccount.AcctName;
            beneficiary.BankBranch = bankAccount.Branch;
        }

        /// <summary>
        /// Builds a not-imported record from a raw undertaking row for build-phase failures. Unlike
        /// the overload below, it sets no Id.
        /// </summary>
        private UndertakingNotImported CreateProductExtraCostNotImported(DataRow row, string errorMessage) {
            var productExtraCostsNotImported = DBContractOne.CreateObject<UndertakingNotImported>();
            productExtraCostsNotImported.Code = row[Undertaking.FieldsName.Code].ToString();
            productExtraCostsNotImported.Name = row[Undertaking.FieldsName.Name].ToString();
            productExtraCostsNotImported.Country = row[Undertaking.FieldsName.Country].ToString();
            productExtraCostsNotImported.State = row[Undertaking.FieldsName.State].ToString();
            productExtraCostsNotImported.County = row[Undertaking.FieldsName.County].To<int>();
            productExtraCostsNotImported.Block = row[Undertaking.FieldsName.Block].ToString();
            productExtraCostsNotImported.Address = row[Undertaking.FieldsName.Address].ToString();
            productExtraCostsNotImported.Completion = row[Undertaking.FieldsName.Completion].ToString();
            productExtraCostsNotImported.Number = row[Undertaking.FieldsName.Number].ToString();
            productExtraCostsNotImported.ErrorMessage = errorMessage;

            return productExtraCostsNotImported;
        }

        /// <summary>
        /// Builds a not-imported record for save-phase failures from the already built undertaking,
        /// using its sheet TempId as Id.
        /// </summary>
        private UndertakingNotImported CreateProductExtraCostNotImported(UndertakingImport undertakingImport, string errorMessage) {
            var undertaking = undertakingImport.Undertaking;

            var productExtraCostsNotImported = DBContractOne.CreateObject<UndertakingNotImported>();
            productExtraCostsNotImported.Id = undertakingImport.Undertaking.TempId;
            productExtraCostsNotImported.Code = undertaking.Code;
            productExtraCostsNotImported.Name = undertaking.Name;
            productExtraCostsNotImported.Country = undertaking.Country;
            productExtraCostsNotImported.State = undertaking.State;
            productExtraCostsNotImported.County = undertaking.County;
            productExtraCostsNotImported.Block = undertaking.Block;
            productExtraCostsNotImported.Address = undertaking.Address;
            productExtraCostsNotImported.Completion = undertaking.Completion;
            productExtraCostsNotImported.Number = undertaking.Number;
            productExtraCostsNotImported.ErrorMessage = errorMessage;

            return productExtraCostsNotImported;
        }

        private int GetKey(DataRow row, string key) {
            _spreadSheetValidations.ValidFields(row, key, DbType.Int32);
            var value = row[key].To<int>();
            
            if (Decimal.Zero.Equals(value))
                throw new Exception("Campo [" + key + "] inválido");

            return value;
        }

        /// <summary>
        /// Only Id, Code and Name are type-checked. The remaining undertaking cells are converted
        /// directly in CreateUndertaking.
        /// </summary>
        public void ValidFieldsUndertaking(DataRow row) {
            _spreadSheetValidations.ValidFields(row, Undertaking.FieldsName.Id, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, Undertaking.FieldsName.Code, DbType.String);
            _spreadSheetValidations.ValidFields(row, Undertaking.FieldsName.Name, DbType.String);
        }

        /// <summary>
        /// All four business place columns must pass the type check before the row is mapped.
        /// </summary>
        public void ValidFieldsBusinesPlace(DataRow row) {
            _spreadSheetValidations.ValidFields(row, UndertakingBusinessPlace.FieldsName.Id, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingBusinessPlace.FieldsName.BPLId, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingBusinessPlace.FieldsName.BPLName, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingBusinessPlace.FieldsName.UndertakingId, DbType.Int32);
        }

        /// <summary>
        /// Besides the type checks, Postable must convert to exactly 0 or 1; any other number
        /// throws.
        /// </summary>
        public void ValidFieldsUndertakingProduct(DataRow row) {
            _spreadSheetValidations.ValidFields(row, UndertakingProduct.FieldsName.Id, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProduct.FieldsName.UndertakingId, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProduct.FieldsName.Code, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingProduct.FieldsName.Name, DbType.String);
            var postable = row[UndertakingProduct.FieldsName.Postable].To<int>();
            if(postable != 0 && postable != 1)
            {
                throw new Exception("Campo Postable deve ter valor 0 ou 1.");
            }
        }

        /// <summary>
        /// Every owner column is required, including the effective date that decides the owner's
        /// period.
        /// </summary>
        public void ValidFieldsUndertakingProductOwner(DataRow row) {
            _spreadSheetValidations.ValidFields(row, EFFECTIVE_DATE_INITIAL, DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, UndertakingProductOwner.FieldsName.Id, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProductOwner.FieldsName.UndertakingProductId, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProductOwner.FieldsName.CardCode, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingProductOwner.FieldsName.CardName, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingProductOwner.FieldsName.PercentageParticipationProduct, DbType.Decimal);
        }

        /// <summary>
        /// The contact person and bank columns are not checked here; a zero in them means the value
        /// is absent.
        /// </summary>
        public void ValidFieldsUndertakingProductBeneficiary(DataRow row) {
            _spreadSheetValidations.ValidFields(row, UndertakingProductBeneficiary.FieldsName.Id, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, UndertakingProductBeneficiary.FieldsName.CardCode, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingProductBeneficiary.FieldsName.CardName, DbType.String);
            _spreadSheetValidations.ValidFields(row, UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent, DbType.Decimal);
        }

        /// <summary>
        /// Turns a missing contact person into an exception that names the code, so the caller
        /// always gets a non-null result.
        /// </summary>
        public BusinessPartnerContact GetContactPerson(string companyDb, int contactPrsnCode) {
            var contactPersonValid = _undertakingImportationRep.GetContactPerson(companyDb, contactPrsnCode);
            if (contactPersonValid == null) {
                throw new Exception("Pessoa de contato com código [{0}] não encontrada.".i18n(contactPrsnCode));
            }

            return contactPersonValid;
        }

        /// <summary>
        /// Same contract as GetContactPerson, for the bank account entry.
        /// </summary>
        public BusinessPartnerBankAccount GetBankAccount(string companyDb, int bankAbsEntry) {
            var bankAccountValid = _undertakingImportationRep.GetBankAccount(companyDb, bankAbsEntry);
            if (bankAccountValid == null) {
                throw new Exception("Conta bancária com código interno [{0}] não encontrada.".i18n(bankAbsEntry));
            }

            return bankAccountValid;
        }

        /// <summary>
        /// An empty country code is allowed; a non-empty one must exist in the company database.
        /// </summary>
        public void ValidCountry(string companyDb, string code) {
            if (string.IsNullOrEmpty(code))
                return;

            if (!_undertakingImportationRep.ExistCountry(companyDb, code))
                throw new Exception("País com código [{0}] não encontrado.".i18n(code));
        }

        /// <summary>
        /// An empty state is allowed, but a state without a country throws before any lookup, and
        /// the state must exist for that country.
        /// </summary>
        public void ValidState(string companyDb, string code, string countryCode) {
            if (string.IsNullOrEmpty(code))
                return;

            if (string.IsNullOrEmpty(countryCode))
                throw new Exception("Necessário informar o país quando é informado um estado.");

            if (!_undertakingImportationRep.ExistState(companyDb, code, countryCode))
                throw new Exception("Estado com código [{0}] não encontrado.".i18n(code));
        }

        /// <summary>
        /// Checks the county id against the company database through the repository.
        /// </summary>
        public void ValidCounty(string companyDb, int absId) {
            if (decimal.Zero.Equals(absId))
                return;

            if (!_undertakingImportationRep.ExistCounty(companyDb, absId))
                throw new Exception("Cidade com código [{0}] não encontrada.".i18n(absId));
        }

        public void ValidAreaType(int areaTypeId) {
            if (decimal.Zero.Equals(areaTypeId))
                return;

            if (!_undertakingImportationRep.ExistAreaType(areaTypeId))
                throw new Exception("Tipo de área com código [{0}] não encontrado.".i18n(areaTypeId));
        }

        public void ValidProductType(int productTypeId) {
            if (decimal.Zero.Equals(productTypeId))
                return;

            if (!_undertakingImportationRep.ExistProductType(productTypeId))
                throw new Exception("Tipo de produto com código [{0}] não encontrado.".i18n(productTypeId));
        }

        public void ValidActivityGroupId(int activityGroupId) {
            if (decimal.Zero.Equals(activityGroupId))
                return;

            if (!_undertakingImportationRep.ExistActivityGroup(activityGroupId))
                throw new Exception("Grupo de atividade com código [{0}] não encontrado.".i18n(activityGroupId));
        }
        /// <summary>
        /// An empty card code is skipped here; otherwise the business partner must exist in the
        /// company database.
        /// </summary>
        public void ValidBusinessPartner(string companyDb, string cardCode) {
            if (String.IsNullOrEmpty(cardCode))
                return;

            if (!this._undertakingImportationRep.ExistBusinessPartner(companyDb, cardCode))
                throw new Exception("Parceiro de negócio com o código [{0}] não encontrado.".i18n(cardCode));
        }

        /// <summary>
        /// Checks the branch id against the company database through the repository.
        /// </summary>
        public void ValidBusinesPlace(string companyDb, int bplId) {
            if (decimal.Zero.Equals(bplId))
                return;

            if (!this._undertakingImportationRep.ExistBusinessPlace(companyDb, bplId))
                throw new Exception("Filial com o código [{0}] não encontrada.".i18n(bplId));
        }

        /// <summary>
        /// An empty project code is allowed. A non-empty code must exist, and its Active value must
        /// equal the Yes string produced by YesNoClass.
        /// </summary>
        public void ValidProject(string companyDb, string code) {
            if (String.IsNullOrEmpty(code))
                return;

            var project = _undertakingImportationRep.GetProject(companyDb, code);

            if (project == null)
                throw new Exception("Projeto com o código [{0}] não encontrado.".i18n(code));

            if (YesNoClass.ToYesNoString(eYesNo.Yes).Equals(project.Active) == false) {
                throw new Exception("Projeto com o código [{0}] não está ativo.".i18n(code));
            }
        }

        /// <summary>
        /// Each of the five cost center codes on the product is checked in turn; the first unknown
        /// or inactive one throws.
        /// </summary>
        public void ValidDimensons(string companyDb, UndertakingProduct product) {
            string costCenter1 = product.OcrCode;
            string costCenter2 = product.OcrCode2;
            string costCenter3 = product.OcrCode3;
            string costCenter4 = product.OcrCode4;
            string costCenter5 = product.OcrCode5;

            ValidCenterCost(companyDb, costCenter1);
            ValidCenterCost(companyDb, costCenter2);
            ValidCenterCost(companyDb, costCenter3);
            ValidCenterCost(companyDb, costCenter4);
            ValidCenterCost(companyDb, costCenter5);
        }

        /// <summary>
        /// Blank codes are skipped. Other codes must exist and have Active equal to the Yes string,
        /// as in ValidProject.
        /// </summary>
        public void ValidCenterCost(string companyDb, string code) {
            if (!String.IsNullOrEmpty(code)) {
                var costCenter = _undertakingImportationRep.GetCenterCost(companyDb, code);

                if (costCenter == null)
                    throw new Exception("Centro de lucro com código [{0}] não encontrado.".i18n(code));

                if (YesNoClass.ToYesNoString(eYesNo.Yes).Equals(costCenter.Active) == false) {
                    throw new Exception("Centro de lucro com código [{0}] não está ativo.".i18n(code));
                }
            }
        }

        #region OnEndProcessDocHandle
        /// <summary>
        /// Raises the start event with 0 percent and the given description. The null check avoids
        /// raising the event when it has no handlers.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "",
                                        bool showProgressBar = true) {
            if (OnStartProcessDoc != null) OnStartProcessDoc(this, new ProcessDocumentsArgs(0, description, true, ""));
        }

        /// <summary>
        /// Raises the end event with 100 percent and the given description.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "",
                                       bool showProgressBar = true) {
            if (OnEndProcessDoc != null) OnEndProcessDoc(this, new ProcessDocumentsArgs(100, description, true, ""));
        }

        /// <summary>
        /// Forwards the computed percentage, the progress bar flag and the status text to
        /// OnProcessDoc handlers, if any.
        /// </summary>
        public void SetOnProcessDoc(int percent,
                                    bool showProgressBar = true,
                                    string textOnStatusBar = "") {
            if (OnProcessDoc != null) OnProcessDoc(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
        }
        #endregion
    }
}
