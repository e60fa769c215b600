/*
 * Builds lookup pairs for grid columns: each public method returns a KeyValuePair whose key names
 * a grid column and whose value maps a stored code to the text shown for it. Most pairs come from
 * CreateFormatGridParam on GridViewExtensionAdapter or GridViewExtension. Each call gets a data
 * source, the target column, and the key and text columns of a lookup table. The data source is
 * either the DBContractOne instance or the company database name given to the constructor. The
 * other pairs are built from repository queries, the calculation type service or fixed
 * dictionaries, and RemoveElement lets callers trim any returned dictionary afterwards. The
 * constructor must run first, because it resolves the three services and sets the two static data
 * sources that every method reads.
 */
using ContractOne.DependencyInjection;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Extensions;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// The repositories and service are held per instance, but the two data sources are static, so
    /// every instance reads whichever values the most recent constructor call stored.
    /// </summary>
    public class GridViewExtensionsHelper
    {
        /// <summary>
        /// Read only by RegularUserCodeExtension, which queries it with _companyDb on every call.
        /// </summary>
        IUserRepository _userRepository;
        /// <summary>
        /// Read only by PaymentTermExtensionByGroupNumInt, which expects a table whose first column
        /// is the key and whose second is the display text.
        /// </summary>
        IPaymentTermRepository _paymentTermRepository;
        /// <summary>
        /// Static, so it is shared by all instances, and each constructor call replaces it with a
        /// new DBContractOne.
        /// </summary>
        private static DBContractOne _dbContractOne;
        /// <summary>
        /// Static, so a helper built for company X and then another built for company Y leaves both
        /// reading Y from here on.
        /// </summary>
        private static string _companyDb;
        /// <summary>
        /// Queried afresh by both calculation type dictionaries, so each call reflects the current
        /// data rather than a cached list.
        /// </summary>
        private ICalculationTypeService _calculationTypeService;
        /// <summary>
        /// The services are resolved before the statics are assigned, so if a Resolve call throws,
        /// the static data sources keep the values of the previous construction.
        /// </summary>
        public GridViewExtensionsHelper(string companyDb)
        {
            _userRepository = AppContractOneKernel.Resolve<IUserRepository>(this);
            _paymentTermRepository = AppContractOneKernel.Resolve<IPaymentTermRepository>(this);
            _calculationTypeService = AppContractOneKernel.Resolve<ICalculationTypeService>(this);
            _dbContractOne = new DBContractOne();
            _companyDb = companyDb;
        }

        /// <summary>
        /// Stored contract status ids are matched against the ID column of the enum-backed status
        /// table and shown by its Description, read through the adapter from DBContractOne.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ContractStatusExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ContractStatus>(
                dataBase: _dbContractOne,
                sourceColumnName: Contract.FieldsName.ContractStatusId,
                reverseColumnName: Obberel.DI.TableAdapterDomain<ContractStatusEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<ContractStatusEnum>.FieldsName.Description
            );
        }

        /// <summary>
        /// Uses the same enum table as ModificationContractType, which differs only in letting the
        /// caller choose the column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ContractTypeExtension()
        {
            
            return GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(
               dataBase: _dbContractOne,
               sourceColumnName: Contract.FieldsName.ContractTypeId,
               reverseColumnName: Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);
        }
        /// <summary>
        /// Goes through GridViewExtension rather than the adapter and uses the entity's own Id and
        /// Name columns instead of the TableAdapterDomain field names.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ClassificationExtension()
        {

            return GridViewExtension.CreateFormatGridParam<Classification>(
               dataBase: _dbContractOne,
               sourceColumnName: Contract.FieldsName.ClassificationId,
               reverseColumnName: Classification.FieldsName.Id,
               showColumnName: Classification.FieldsName.Name);
        }
        /// <summary>
        /// Reads project codes from the company database by name. ProjectCodeExtension builds the
        /// same lookup for the line's PrjCode column, while this one targets the contract header's
        /// ProjectId.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ProjectIdExtension()
        {
            return GridViewExtension.CreateFormatGridParam<ProjectCode>(
          dataBase: _companyDb,
          sourceColumnName: Contract.FieldsName.ProjectId,
          reverseColumnName: ProjectCode.FieldsName.PrjCode,
          showColumnName: ProjectCode.FieldsName.PrjName
      );
        }
        /// <summary>
        /// Company ids in the contract header are shown by the company name stored in
        /// DBContractOne.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> CompanySourceExtension()
        {
            return GridViewExtension.CreateFormatGridParam<CompanySource>(
                dataBase: _dbContractOne,
                sourceColumnName: Contract.FieldsName.CompanyId,
                reverseColumnName: CompanySource.FieldsName.Id,
                showColumnName: CompanySource.FieldsName.CompanyName
            );
        }
        /// <summary>
        /// Both this method and PaymentTermExtensionByGroupNumInt key their pair by
        /// Contract.FieldsName.GroupNum, so they are alternative lookups for the same column, not
        /// lookups for two columns.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> PaymentTermExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<Obberel.DI.B1.PaymentTerms.PaymentTerm>(
                dataBase: _companyDb,
                sourceColumnName: Contract.FieldsName.GroupNum,
                reverseColumnName: Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.GroupNum,
                showColumnName: Obberel.DI.B1.PaymentTerms.PaymentTerm.FieldsName.PymntGroup
            );
        }
        public KeyValuePair<string, Dictionary<object, string>> PaymentTermExtensionByGroupNumInt()
        {
            // Payment terms come back as a DataTable for the company database.
            var dataTable = _paymentTermRepository.GetPaymentTermsByGroupNumInt(companyDb: _companyDb);
            // Columns are read by position: column 0 is the key, kept in its own runtime type, and
            // column 1 is the text. A repeated key makes ToDictionary throw ArgumentException, and
            // a null key throws ArgumentNullException. Because the keys are boxed, a key read as
            // int 3 matches only a grid value that is also a boxed int 3.
            var termDictionary = dataTable.AsEnumerable().ToDictionary(row => row.Field<object>(0), row => row.Field<string>(1));

            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                Contract.FieldsName.GroupNum,
                termDictionary);
            
            return extension;
        }

        /// <summary>
        /// Payment method codes from the company database are shown by their description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> PayMethCodExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.PaymentMethods.PaymentMethod>(
               dataBase: _companyDb,
               sourceColumnName: Contract.FieldsName.PaymentMethod,
               reverseColumnName: Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
               showColumnName: Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript
           );
        }

        /// <summary>
        /// Salesperson codes in the contract header are shown by salesperson name.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> SalesPersonContractExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(
                dataBase: _companyDb,
                sourceColumnName: Contract.FieldsName.SlpCode,
                reverseColumnName:Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode,
                showColumnName: Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName
            );
        }
        /// <summary>
        /// The engineer column is resolved against the salesperson table, so engineer ids are
        /// looked up as salesperson codes.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> EnginerExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(
                dataBase: _companyDb,
                sourceColumnName: Contract.FieldsName.EngineerId,
                reverseColumnName: Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode,
                showColumnName: Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName
            );
        }
        /// <summary>
        /// A new UnitMeasurementService is created on each call, and the dictionary from GetUnits
        /// is used as the value directly.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> UnitMeasureExtension()
        {
            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                ContractLineAbstract.FieldsName.MeasureUnitId, 
                new UnitMeasurementService().GetUnits());
            return extension;
        }
        /// <summary>
        /// Fixed to the line's SourceId column. The overload below builds the same lookup for any
        /// column name.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> LineSourceExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.SourceId,
                reverseColumnName: Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);
        }
        /// <summary>
        /// Lets the line source lookup decorate a column other than SourceId, for grids whose
        /// column is named differently.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> LineSourceExtension(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
                dataBase: _dbContractOne,
                sourceColumnName: fieldName,
                reverseColumnName: Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);
        }
        /// <summary>
        /// Measurement-by ids on contract lines are shown by the description from the enum-backed
        /// table.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> MeasurementByExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.MeasurementById,
                reverseColumnName: Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
        }

        /// <summary>
        /// Usage ids from the company database are shown by the Usage column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> UsageExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Usages.Usage>(
               dataBase: _companyDb,
               sourceColumnName: ContractLineAbstract.FieldsName.UsageId,
               reverseColumnName: Obberel.DI.B1.Usages.Usage.FieldsName.ID,
               showColumnName: Obberel.DI.B1.Usages.Usage.FieldsName.Usage
           );
        }
        /// <summary>
        /// Billing type values on contract lines are matched against the enum table's ID and shown
        /// by Description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> BillingTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.BillingType,
                reverseColumnName: Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<BillingTypeEnum>.FieldsName.Description
                );
        }
        /// <summary>
        /// Recurrence type values on contract lines are resolved the same way as billing types.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> RecurrenceTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.RecurrenceType,
                reverseColumnName: Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description
                );
        }
        /// <summary>
        /// The project lookup for contract lines; see ProjectIdExtension for the header column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ProjectCodeExtension()
        {
            return GridViewExtension.CreateFormatGridParam<ProjectCode>(
                dataBase: _companyDb,
                sourceColumnName: ContractLineAbstract.FieldsName.PrjCode,
                reverseColumnName: ProjectCode.FieldsName.PrjCode,
                showColumnName: ProjectCode.FieldsName.PrjName
            );
        }
        /// <summary>
        /// The caller picks the column. USER_CODE is boxed to object to fit the dictionary key
        /// type, and U_NAME is the text shown. Two users with the same USER_CODE make ToDictionary
        /// throw, and each call runs a new query.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> RegularUserCodeExtension(string sourceColumnName)
        {
            return  new KeyValuePair<string, Dictionary<object, string>>(
                sourceColumnName, 
                _userRepository.GetRegularUsers(_companyDb).ToDictionary(
                    keySelector: (c) => (object)c.USER_CODE, 
                    elementSelector: (c) => c.U_NAME
                )
            );
        }
        /// <summary>
        /// Takes exactly the same arguments as LineProcessTypeExprension, so the two return
        /// equivalent lookups for the LineProcessType column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ProcessTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineProcessType>(
               dataBase: _dbContractOne,
               sourceColumnName: ContractLineAbstract.FieldsName.LineProcessType,
               reverseColumnName: Obberel.DI.TableAdapterDomain<LineProcessTypeEnum>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<LineProcessTypeEnum>.FieldsName.Description
           );
        }
        /// <summary>
        /// Disagreed status ids on lines are shown by the description of the disagreement contract
        /// type enum table.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> DisagreedStatusIdExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<DisagreementContractType>(
               dataBase: _dbContractOne,
               sourceColumnName: ContractLineAbstract.FieldsName.DisagreedStatusId,
               reverseColumnName: Obberel.DI.TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.Description
           );
        }
        /// <summary>
        /// Targets the SlpCode column of contract additive lines, unlike
        /// SalesPersonContractExtension, which targets the contract header.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> SalesPersonExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.SalesPersons.SalesPerson>(
                dataBase: _companyDb,
                sourceColumnName: ContractOne.DI.Contracts.Additivies.ContractAdditiveLine.FieldsName.SlpCode,
                reverseColumnName: Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpCode,
                showColumnName: Obberel.DI.B1.SalesPersons.SalesPerson.FieldsName.SlpName
            );
        }
        /// <summary>
        /// Financial indexes are shown by their Symbol, not by a description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> FinancialIndexExtension()
        {
            return GridViewExtension.CreateFormatGridParam<FinancialIndex>(
               dataBase: _dbContractOne,
               sourceColumnName: ContractLineAbstract.FieldsName.FinancialIndexId,
               reverseColumnName: FinancialIndex.FieldsName.ID,
               showColumnName: FinancialIndex.FieldsName.Symbol
           );
        }
        /// <summary>
        /// Warehouse codes from the company database are shown by warehouse name.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> WhsCodeExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Warehouses.Warehouse>(
              dataBase: _companyDb,
              sourceColumnName:ContractLineAbstract.FieldsName.WhsCode,
              reverseColumnName: Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsCode,
              showColumnName: Obberel.DI.B1.Warehouses.Warehouse.FieldsName.WhsName
          );
        } 
        /// <summary>
        /// Readjustment value types are resolved from the enum table in DBContractOne.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ReadjustmentValueTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.ReadjustmentValueType,
                reverseColumnName: Obberel.DI.TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description
            );
        }
        /// <summary>
        /// Uses the fixed yes/no/not-defined dictionary, so UseListItems values must be boxed ints
        /// 0, 1 or 2 to show as text.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> UseItemListExtension()
        {
            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                ContractLineAbstract.FieldsName.UseListItems,
                GetDictionaryYesNo());

            return extension;
        }
        /// <summary>
        /// Same lookup as ProcessTypeExtension for the LineProcessType column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> LineProcessTypeExprension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineProcessType>(
                    dataBase: _dbContractOne,
                    sourceColumnName: ContractLineAbstract.FieldsName.LineProcessType,
                    reverseColumnName: Obberel.DI.TableAdapterDomain<LineProcessTypeEnum>.FieldsName.ID,
                    showColumnName: Obberel.DI.TableAdapterDomain<LineProcessTypeEnum>.FieldsName.Description
            );
        }
        /// <summary>
        /// The dictionary is rebuilt from the calculation type service on each call, with
        /// system-defined descriptions translated.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> CalculationTypeExprension()
        {
            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                ContractLineAbstract.FieldsName.CalculationTypeId,
                GetDictionaryCalculationType());

            return extension;
        }
        /// <summary>
        /// Guaranteed minimum types are resolved from their enum table in DBContractOne.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GuaranteedMinimumTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<GuaranteedMinimumType>(
                    dataBase: _dbContractOne,
                    sourceColumnName: ContractLineAbstract.FieldsName.GuaranteedMinimumType,
                    reverseColumnName: Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID,
                    showColumnName: Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description
            );
        }
        public KeyValuePair<string, Dictionary<object, string>> GuaranteedSeq()
        {
            // Both stored values 0 and 1 are displayed as the text "1".
            Dictionary<object, string> guaranteedSeq = new Dictionary<object, string>
            {
                { 0, 1.ToString() },
                { 1, 1.ToString() },
            };

            var guaranteedExtension = new KeyValuePair<string, Dictionary<object, string>>(
                ContractLineAbstract.FieldsName.GuaranteedSeq,
                guaranteedSeq);

            return guaranteedExtension;

        }
        /// <summary>
        /// Targets the revenue type column of sale report ranges and reads ProductRevenueType's Id
        /// and Description through GridViewExtension.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetProductRevenueType()
        {
            return GridViewExtension.CreateFormatGridParam<ProductRevenueType>(
              dataBase: _dbContractOne,
              sourceColumnName: ContractOne.DI.Contracts.ContractLineSaleRepRanges.ContractLineSaleRepRange.FieldsName.RevenueTypeId,
              reverseColumnName: ProductRevenueType.FieldsName.Id,
              showColumnName: ProductRevenueType.FieldsName.Description
          );
        }

        /// <summary>
        /// Sale report range types on contract lines are shown by the enum table's description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetSaleRepRangeType()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<SaleRepRangeType>(
              dataBase: _dbContractOne,
              sourceColumnName: ContractLineAbstract.FieldsName.SaleRepRangeType,
              reverseColumnName: Obberel.DI.TableAdapterDomain<SaleRepRangeTypeEnum>.FieldsName.ID,
              showColumnName: Obberel.DI.TableAdapterDomain<SaleRepRangeTypeEnum>.FieldsName.Description
          );
        }

        /// <summary>
        /// Sale report value sources on contract lines are resolved the same way.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetSaleRepValueSource()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<SaleReportValueSource>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractLineAbstract.FieldsName.SaleReportValueSource,
                reverseColumnName: Obberel.DI.TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<SaleReportValueSourceEnum>.FieldsName.Description
            );
        }
        /// <summary>
        /// Targets the negotiation type column of contract line negotiations.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetNegotiationType()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ExpParamNegotiationType>(
               dataBase: _dbContractOne,
               sourceColumnName: ContractOne.DI.Contracts.ContractLineNegotiations.ContractLineNegotiation.FieldsName.NegotiationType,
               reverseColumnName: Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.Description
           );
        }
        /// <summary>
        /// Targets the provision type column of rent measurements, using the classification
        /// provision type enum table.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetClassificationBillingType()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ClassificationProvisionType>(
                dataBase: _dbContractOne,
                sourceColumnName: ContractOne.DI.Provisions.RentMeasurements.RentMeasurement.FieldsName.ClassificationProvisionType,
                reverseColumnName: Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<ClassificationProvisionTypeEnum>.FieldsName.Description
                );
        }

        /// <summary>
        /// Pairs the caller's column with the fixed document status dictionary, whose keys are
        /// eDocStatus values.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetDocStatusExtension(string fieldName)
        {
            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                fieldName,
                GetDictionaryDocStatus());

            return extension;
        }
        /// <summary>
        /// Source application ids in the caller's column are shown by the enum table's description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetSourceAppExtension(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<SourceApplication>(
                   dataBase: _dbContractOne,
                   sourceColumnName: fieldName,
                   reverseColumnName: Obberel.DI.TableAdapterDomain<SourceApplicationEnum>.FieldsName.ID,
                   showColumnName: Obberel.DI.TableAdapterDomain<SourceApplicationEnum>.FieldsName.Description
               );
        }

        /// <summary>
        /// Pairs the caller's column with the fixed default reason place dictionary, whose keys are
        /// boxed ints 0 to 3.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetDefaultReasonPlacesExtension(string fieldName)
        {
            var extension = new KeyValuePair<string, Dictionary<object, string>>(
                fieldName,
                GetDictionaryDefaultReasonPlaces());

            return extension;

        }

        /// <summary>
        /// Default reason ids in the caller's column are shown by the Reason text from
        /// DBContractOne.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetDefaultReasonExtension(string fieldName)
        {
            return GridViewExtension.CreateFormatGridParam<DefaultReason>(
                dataBase: _dbContractOne,
                sourceColumnName: fieldName,
                reverseColumnName: DefaultReason.FieldsName.Id,
                showColumnName: DefaultReason.FieldsName.Reason
           );
        }
        /// <summary>
        /// Installment status ids of Installment are shown by the enum table's description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> GetInstallmentStatus(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<InstallmentStatus>(
               dataBase: _dbContractOne,
               sourceColumnName: ContractOne.DI.Contracts.Billings.Domain.Installment.FieldsName.InstallmentStatusId,
               reverseColumnName: Obberel.DI.TableAdapterDomain<InstallmentStatusEnum>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<InstallmentStatusEnum>.FieldsName.Description
           );
        }
        /// <summary>
        /// Contract modification status ids in the caller's column are shown by description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ModificationStatus(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ContractModificationStatus>(
               dataBase: _dbContractOne,
               sourceColumnName: fieldName,
               reverseColumnName: Obberel.DI.TableAdapterDomain<EContractModificationStatus>.FieldsName.ID,
               showColumnName: Obberel.DI.TableAdapterDomain<EContractModificationStatus>.FieldsName.Description
           );
        }
        /// <summary>
        /// The contract type lookup from ContractTypeExtension, applied to a column the caller
        /// names.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ModificationContractType(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(
                dataBase: _dbContractOne,
                sourceColumnName: fieldName,
                reverseColumnName: Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.ID,
                showColumnName: Obberel.DI.TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);
        }

        /// <summary>
        /// Contract modification place ids in the caller's column are shown by description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ModificationPlace(string fieldName)
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<ContractModificationPlace>(
              dataBase: _dbContractOne,
              sourceColumnName: fieldName,
              reverseColumnName: Obberel.DI.TableAdapterDomain<EContractModificationPlace>.FieldsName.ID,
              showColumnName: Obberel.DI.TableAdapterDomain<EContractModificationPlace>.FieldsName.Description
          );
        }

        /// <summary>
        /// The keys are boxed ints: 0 is "not defined", 1 is "yes" and 2 is "no". The text is
        /// translated through i18n on each call. A grid value stored as another numeric type, such
        /// as a long 1, does not equal the boxed int key, so it finds no text.
        /// </summary>
        private Dictionary<object, string> GetDictionaryYesNo()
        {
            return new Dictionary<object, string>
            {
                { 0, LanguageExtension.i18n("Não Definido") },
                { 2, LanguageExtension.i18n("Não") },
                { 1, LanguageExtension.i18n("Sim") }
            };
        }
        /// <summary>
        /// The keys are boxed eDocStatus values, so a plain int stored in the grid does not match
        /// them even when its numeric value is the same.
        /// </summary>
        private Dictionary<object, string> GetDictionaryDocStatus()
        {
            return new Dictionary<object, string>
            {
                { Obberel.DI.B1.Documents.eDocStatus.None, LanguageExtension.i18n("Não Definido") },
                { Obberel.DI.B1.Documents.eDocStatus.Open, LanguageExtension.i18n("Aberto") },
                { Obberel.DI.B1.Documents.eDocStatus.Closed, LanguageExtension.i18n("Fechado") }
            };
        }

        /// <summary>
        /// The descriptions come from DefaultReasonPlace.EnumDescription and are not passed through
        /// i18n, unlike the other fixed dictionaries.
        /// </summary>
        private Dictionary<object, string> GetDictionaryDefaultReasonPlaces()
        {
            return new Dictionary<object, string>
            {
                { 0, DefaultReasonPlace.EnumDescription.None },
                { 1, DefaultReasonPlace.EnumDescription.MeasurementCancel },
                { 2, DefaultReasonPlace.EnumDescription.DisagreementCreate },
                { 3, DefaultReasonPlace.EnumDescription.DiscountContractInstallments }
            };
        }
        /// <summary>
        /// Each item from GetAll is added once under its ID. For example, items with IDs 1, 2 and 2
        /// give two entries, and ID 2 keeps the first item's description.
        /// </summary>
        public Dictionary<object, string> GetDictionaryCalculationType()
        {
            Dictionary<object, string> calculationsType = new Dictionary<object, string>();

            var list = _calculationTypeService.GetAll();
            foreach (var item in list)
            {
                // System-defined items get their Description replaced with the translated text by
                // assigning to the item itself before it is added.
                if (item.IsFromSystem())
                    item.Description = LanguageExtension.i18n(item.Description);

                // The linear Any scan skips IDs already present, so a repeated ID is dropped
                // instead of making Add throw.
                if (!calculationsType.Any(c => Equals(c.Key, item.ID.To<object>())))
                    calculationsType.Add(item.ID, item.Description);
            }

            return calculationsType;
        }
        /// <summary>
        /// Unlike GetDictionaryCalculationType, descriptions are taken as stored, with no
        /// translation of system items.
        /// </summary>
        public Dictionary<object, string> GetDictionaryCalculationTypeGreaterThanSix()
        {
            Dictionary<object, string> calculationsType = new Dictionary<object, string>();

            var list = _calculationTypeService.GetAll();
            foreach (var item in list)
            {
                // Only IDs below 6 are skipped, so 5 is left out while 6 and above are kept.
                if (item.ID < 6)
                    continue;

                // A repeated ID keeps its first description, as in GetDictionaryCalculationType.
                if (!calculationsType.Any(c => Equals(c.Key, item.ID.To<object>())))
                    calculationsType.Add(item.ID, item.Description);
            }

            return calculationsType;
        }

        /// <summary>
        /// Removes the entry from the dictionary held by the pair, changing that same dictionary
        /// object. objKey is boxed, so RemoveElement(ext, 2) on the yes/no dictionary drops "no",
        /// while 2L finds no match. A null objKey makes ContainsKey throw.
        /// </summary>
        public void RemoveElement<T>(KeyValuePair<string, Dictionary<object, string>> extension, T objKey)
        {
            if (extension.Value.ContainsKey(objKey))
                extension.Value.Remove(objKey);
        }


    }
}
