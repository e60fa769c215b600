/*
 * Builds the lookup maps that turn stored IDs in contract analysis grid columns into readable
 * captions. Each public method returns a pair made of a column field name and a dictionary from
 * stored value to caption. Contract-level columns are named with the contract prefix and
 * line-level columns with the line prefix. Maps come from three kinds of source: domain tables in
 * the contract database read through GridViewExtensionAdapter by ID and Description, entity tables
 * read through GridViewExtension from either the contract database or the company database, and
 * dictionaries built here or by UnitMeasurementService. The constructor must run first, since it
 * sets the database handles the methods read, and each call reads its source again.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.Extensions;
using Obberel.DI;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Helpers.ContractAnalysisHelper
{
    public class GridViewExtensionsAnalysisHelper
    {
        /// <summary>
        /// Static, like _companyDb, so constructing any instance replaces the handle used by every
        /// other instance.
        /// </summary>
        private static DBContractOne _dbContractOne;
        private static string _companyDb;
        /// <summary>
        /// Joined to Contract field names to form header column names.
        /// </summary>
        private readonly string _prefixContract;
        /// <summary>
        /// Joined to ContractLineAbstract field names to form line column names.
        /// </summary>
        private readonly string _prefixLine;

        /// <summary>
        /// Creates a new contract database handle and stores the company database name and both
        /// column prefixes.
        /// </summary>
        public GridViewExtensionsAnalysisHelper(string companyDb, string prefixContract1, string prefixLine)
        {
            _dbContractOne = new DBContractOne();
            _companyDb = companyDb;
            _prefixContract = prefixContract1;
            _prefixLine = prefixLine;
        }

        /// <summary>
        /// Maps the contract status column to the ContractStatus domain table, keyed by ID with
        /// Description as caption.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ContractStatusExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
              GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.ContractStatus>(_dbContractOne, _prefixContract + Contract.FieldsName.ContractStatusId, TableAdapterDomain<ContractStatusEnum>.FieldsName.ID, TableAdapterDomain<ContractStatusEnum>.FieldsName.Description);

            return _gridExpContract;
        }
        public KeyValuePair<string, Dictionary<object, string>> ContractTypeExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtensionAdapter.CreateFormatGridParam<ContractType>(_dbContractOne, _prefixContract + Contract.FieldsName.ContractTypeId, TableAdapterDomain<ContractTypeEnum>.FieldsName.ID, TableAdapterDomain<ContractTypeEnum>.FieldsName.Description);
            return _gridExpContract;
        }

        /// <summary>
        /// Reads Classification rows from the contract database, with Id as key and Name as
        /// caption.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ClassificationExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<Classification>(_dbContractOne, _prefixContract + Contract.FieldsName.ClassificationId, Classification.FieldsName.Id, Classification.FieldsName.Name);

            return _gridExpContract;
        }
        /// <summary>
        /// Reads project codes from the company database rather than the contract database, keyed
        /// by PrjCode with PrjName shown.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ProjectIdExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(_companyDb, _prefixContract + Contract.FieldsName.ProjectId, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);

            return _gridExpContract;
        }
        /// <summary>
        /// Company names come from the CompanySource table of the contract database, keyed by Id.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> CompanySourceExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<CompanySource>(_dbContractOne, _prefixContract + Contract.FieldsName.CompanyId, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);

            return _gridExpContract;
        }
        /// <summary>
        /// Payment terms are keyed by GroupNum and shown by PymntGroup, both from the company
        /// database.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> PaymentTermExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<PaymentTerm>(_companyDb, _prefixContract + Contract.FieldsName.GroupNum, PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup);

            return _gridExpContract;

        }

        public KeyValuePair<string, Dictionary<object, string>> PayMethCodExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<PaymentMethod>(_companyDb, _prefixContract + Contract.FieldsName.PaymentMethod, PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript);

            return _gridExpContract;
        }

        public KeyValuePair<string, Dictionary<object, string>> SalesPersonContractExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<SalesPerson>(_companyDb, _prefixContract + Contract.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode, SalesPerson.FieldsName.SlpName);

            return _gridExpContract;
        }

        /// <summary>
        /// The engineer column is resolved against the sales person table, so an engineer ID shows
        /// the name of the sales person with the same SlpCode.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> EnginerExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<SalesPerson>(_companyDb, _prefixContract + Contract.FieldsName.EngineerId, SalesPerson.FieldsName.SlpCode, SalesPerson.FieldsName.SlpName);

            return _gridExpContract;
        }

        /// <summary>
        /// This map comes straight from a new UnitMeasurementService instead of a table read by
        /// field names.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> UnitMeasureExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
               new KeyValuePair<string, Dictionary<object, string>>(_prefixLine + ContractLineAbstract.FieldsName.MeasureUnitId, new UnitMeasurementService().GetUnits());

            return _gridExpContract;
        }
        /// <summary>
        /// From here on, keys use the line prefix and ContractLineAbstract field names.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> LineSourceExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.SourceId, TableAdapterDomain<LineSourceNum>.FieldsName.ID, TableAdapterDomain<LineSourceNum>.FieldsName.Description);
        }
        public KeyValuePair<string, Dictionary<object, string>> MeasurementByExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.MeasurementById, TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);
        }
        public KeyValuePair<string, Dictionary<object, string>> UsageExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Usage>(_companyDb, _prefixLine + ContractLineAbstract.FieldsName.UsageId, Usage.FieldsName.ID, Usage.FieldsName.Usage);
        }
        public KeyValuePair<string, Dictionary<object, string>> BillingTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.BillingType, TableAdapterDomain<BillingTypeEnum>.FieldsName.ID, TableAdapterDomain<BillingTypeEnum>.FieldsName.Description);
        }
        public KeyValuePair<string, Dictionary<object, string>> RecurrenceTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<RecurrenceType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.RecurrenceType, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.ID, TableAdapterDomain<RecurrenceTypeEnum>.FieldsName.Description);
        }

        /// <summary>
        /// Reads the same project table as ProjectIdExtension but attaches it to the line-level
        /// project column.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> ProjectCodeExtension()
        {
            return GridViewExtension.CreateFormatGridParam<Obberel.DI.B1.Projects.ProjectCode>(_companyDb, _prefixLine + ContractLineAbstract.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode, Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
        }
        public KeyValuePair<string, Dictionary<object, string>> ProcessTypeExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<LineProcessType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.LineProcessType, TableAdapterDomain<LineProcessTypeEnum>.FieldsName.ID, TableAdapterDomain<LineProcessTypeEnum>.FieldsName.Description);
        }
        public KeyValuePair<string, Dictionary<object, string>> DisagreedStatusIdExtension()
        {
            return GridViewExtensionAdapter.CreateFormatGridParam<DisagreementContractType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.DisagreedStatusId, TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.ID, TableAdapterDomain<DisagreementContractTypeEnum>.FieldsName.Description);
        }
        public KeyValuePair<string, Dictionary<object, string>> SalesPersonExtension()
        {
            return GridViewExtension.CreateFormatGridParam<SalesPerson>(_companyDb, _prefixLine + ContractLineAbstract.FieldsName.SlpCode, SalesPerson.FieldsName.SlpCode, SalesPerson.FieldsName.SlpName);
        }
        /// <summary>
        /// Financial indexes are shown by their Symbol, not by a name or description.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> FinancialIndexExtension()
        {
            return GridViewExtension.CreateFormatGridParam<FinancialIndex>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.FinancialIndexId, FinancialIndex.FieldsName.ID, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol);
        }

        public KeyValuePair<string, Dictionary<object, string>> WhsCodeExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtension.CreateFormatGridParam<Warehouse>(_companyDb, _prefixLine + ContractLineAbstract.FieldsName.WhsCode, Warehouse.FieldsName.WhsCode, Warehouse.FieldsName.WhsName);

            return _gridExpContract;
        }

        public KeyValuePair<string, Dictionary<object, string>> ReadjustmentValueTypeExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> _gridExpContract =
                GridViewExtensionAdapter.CreateFormatGridParam<ReadjustmentValueType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.ReadjustmentValueType, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.ID, TableAdapterDomain<ReadjustmentValueTypeEnum>.FieldsName.Description);
            return _gridExpContract;
        }

        /// <summary>
        /// Pairs the line UseListItems column with the fixed map from GetDictionaryYesNo.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> UseItemListExtension()
        {
            KeyValuePair<string, Dictionary<object, string>> item =
                new KeyValuePair<string, Dictionary<object, string>>(_prefixLine + ContractLineAbstract.FieldsName.UseListItems,
                GetDictionaryYesNo());

            return item;
        }

        public KeyValuePair<string, Dictionary<object, string>> LineProcessTypeExprension()
        {
            KeyValuePair<string, Dictionary<object, string>> item =
               GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.LineProcessType>(_dbContractOne, _prefixLine + ContractLineAbstract.FieldsName.LineProcessType, TableAdapterDomain<LineProcessTypeEnum>.FieldsName.ID, TableAdapterDomain<LineProcessTypeEnum>.FieldsName.Description);

            return item;
        }

        /// <summary>
        /// Uses the map built in GetDictionaryCalculationType instead of a generic table lookup.
        /// </summary>
        public KeyValuePair<string, Dictionary<object, string>> CalculationTypeExprension()
        {
            KeyValuePair<string, Dictionary<object, string>> item =
                new KeyValuePair<string, Dictionary<object, string>>(_prefixLine + ContractLineAbstract.FieldsName.CalculationTypeId,
                GetDictionaryCalculationType());

            return item;
        }

        /// <summary>
        /// Keys are boxed int values: 1 maps to "Sim", 2 to "Não" and 0 to "Não Definido", each
        /// passed through i18n for translation.
        /// </summary>
        private Dictionary<object, string> GetDictionaryYesNo()
        {
            // Because the keys are boxed int, a column value stored as another numeric type will
            // not equal them in this dictionary.
            Dictionary<object, string> dic = new Dictionary<object, string>() {
                       { 0,"Não Definido".i18n()},
                       { 2,"Não".i18n()},
                       { 1,"Sim".i18n()}
                   };
            return dic;
        }

        /// <summary>
        /// Reads every CalculationType through the static DBContractOne.GetAll instead of the
        /// instance handle, and keys the map by ID.
        /// </summary>
        private Dictionary<object, string> GetDictionaryCalculationType()
        {
            Dictionary<object, string> dic = new Dictionary<object, string>();
            List<CalculationType> calculationType = DBContractOne.GetAll<CalculationType>();
            foreach (var item in calculationType)
            {
                // System-provided types get their description translated, and the new text is
                // written onto the loaded item itself before it is stored.
                if(item.IsFromSystem())
                    item.Description = item.Description.i18n();

                if (!dic.Any(c => c.Key == item.ID.To<object>()))
                    dic.Add(item.ID, item.Description);
            }
            return dic;
        }
    }
}
