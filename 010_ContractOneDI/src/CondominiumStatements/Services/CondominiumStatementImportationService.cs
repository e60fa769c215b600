/*
 * Imports condominium statements from a spreadsheet that has already been loaded into a DataTable,
 * and reports progress through three events. SaveCondominiumStatement resets the imported and
 * not-imported lists, opens one transaction and hands the table to CreateCondominiumStatements,
 * which builds, validates and saves each row in turn. Any exception raised while a row is built or
 * saved is caught and turned into a CondominiumStatementNotImported that carries the exception
 * message, and the loop goes on to the next row. After each row, OnProcessDoc fires with a
 * percentage. SaveSheetInDirectory, used on its own, writes the bundled workbook resource to a
 * folder.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Properties;
using ContractOne.DI.Undertakings;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.CondominiumStatements.Services
{
    public class CondominiumStatementImportationService : ICondominiumStatementImportationService, IProcess
    {
        private UnitMeasurementService _unitService = new UnitMeasurementService();
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetValidations _spreadSheetValidations;
        private IPercentageCalculator _percentageCalculator;
        private ICondominiumStatementService _extraCostServ;

        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        public CondominiumStatementImportationService(IPercentageCalculator percentageCalculator, IDirectoryHelper directoryHelper, ISpreadSheetValidations spreadSheetValidations, ICondominiumStatementService extraCostServ)
        {
            _directoryHelper = directoryHelper;
            _spreadSheetValidations = spreadSheetValidations;
            _percentageCalculator = percentageCalculator;
            _extraCostServ = extraCostServ;
        }

        /// <summary>
        /// Filled by SaveCondominiumStatement. Both lists stay null until the first call with a
        /// non-null table, and a null table leaves the previous results in place.
        /// </summary>
        public List<CondominiumStatement> CondominiumStatementImporteds { get; set; }
        public List<CondominiumStatementNotImported> CondominiumStatementNotImporteds { get; set; }
        /// <summary>
        /// Reads the list filled by the last SaveCondominiumStatement run, so it is true when at
        /// least one row failed.
        /// </summary>
        public bool HasCondominiumStatementNotImported => CondominiumStatementNotImporteds.Any();

        /// <summary>
        /// The eight field names read from each row. The getter builds a new list on each read.
        /// </summary>
        public List<string> CondominiumStatementColumns => new List<string>
        {
            CondominiumStatement.FieldsName.IdentificationCode,
            CondominiumStatement.FieldsName.UndertakingId,
            CondominiumStatement.FieldsName.Description,
            CondominiumStatement.FieldsName.RecordType,
            CondominiumStatement.FieldsName.ReferenceDateInitial,
            CondominiumStatement.FieldsName.ReferenceDateFinal,
            CondominiumStatement.FieldsName.DocValue,
            CondominiumStatement.FieldsName.Status,
        };

        /// <summary>
        /// The file name is the localized title plus ".xlsx", so the saved workbook's name follows
        /// the current language.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath)
        {
            string title = i18n("Demonstrativo de Condomínio");
            string fileName = title + ".xlsx";

            _directoryHelper.SaveFileInDirectory(targetPath, fileName, Resources.Demonstrativo_de_Condominio);
        }

        public void SaveCondominiumStatement(DataTable dataTable)
        {
            // A null table returns before the lists are reset or a transaction is opened.
            if (dataTable == null)
                return;

            CondominiumStatementImporteds = new List<CondominiumStatement>();
            CondominiumStatementNotImporteds = new List<CondominiumStatementNotImported>();

            // One transaction covers every row. Row errors are caught inside
            // CreateCondominiumStatements, so Complete is still reached when some rows fail.
            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                CreateCondominiumStatements(dataTable);
                trans.Complete();
            }
        }

        void CreateCondominiumStatements(DataTable dataTable)
        {
            // Read once and passed to every row.
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            int totalLine = dataTable.Rows.Count;

            foreach (DataRow row in dataTable.Rows)
            {
                // IndexOf gives a zero-based position, and adding 1 makes the first row 1 and the
                // last row equal to totalLine. With 4 rows, the calls are (1,4), (2,4), (3,4) and
                // (4,4).
                int registryNumber = dataTable.Rows.IndexOf(row) + 1;
                int percent = _percentageCalculator.CalcPercentageProcess(registryNumber, totalLine);

                try
                {
                    var condominiumStatement = CreateCondominiumStatement(row, companyDb);

                    // The object created in CreateCondominiumStatement is saved with Add when its
                    // state is Insert, and with Update otherwise.
                    if (condominiumStatement.IsEqualStateRecord(Obberel.DI.eState.Insert))
                        condominiumStatement.Add();
                    else
                        condominiumStatement.Update();

                    CondominiumStatementImporteds.Add(condominiumStatement);
                }
                catch (Exception ex)
                {
                    // The message may come from field validation, the undertaking lookup, the
                    // availability check, Validate or the save itself.
                    CondominiumStatementNotImporteds.Add(CreateCondominiumStatementNotImported(row, ex.Message));
                }

                // Fires for failed and saved rows alike, so progress moves once per row.
                SetOnProcessDoc(percent);
            }
        }

        /// <summary>
        /// The order matters. Cell types are checked before any value is converted, the undertaking
        /// must load and be available before the object is built, and Validate runs last. Any throw
        /// here reaches the catch in CreateCondominiumStatements.
        /// </summary>
        CondominiumStatement CreateCondominiumStatement(DataRow row, string companyDb)
        {
            ValidFieldsSheetListItems(row);

            // Falls back to 0 when the cell reference is null.
            int undertakingCode = row[CondominiumStatement.FieldsName.UndertakingId]?.To<int>() ?? 0;
            Undertaking undertaking = DBContractOne.GetByKey<Undertaking>(undertakingCode, "empreendimento");
            ValidIfUndertaking(undertaking);

            CondominiumStatement condominiumStatement = DBContractOne.CreateObject<CondominiumStatement>();
            condominiumStatement.IdentificationCode = row[CondominiumStatement.FieldsName.IdentificationCode].ToString();
            // Taken from the loaded undertaking's Code rather than straight from the cell.
            condominiumStatement.UndertakingId = undertaking.Code.To<int>();
            condominiumStatement.Description = row[CondominiumStatement.FieldsName.Description].ToString();
            condominiumStatement.RecordType = row[CondominiumStatement.FieldsName.RecordType].ToString();
            // .Date drops the time of day, so only the calendar day is stored; a null cell gives
            // DateTime.MinValue.
            condominiumStatement.ReferenceDateInitial = row[CondominiumStatement.FieldsName.ReferenceDateInitial]?.To<DateTime>().Date ?? DateTime.MinValue;
            condominiumStatement.ReferenceDateFinal = row[CondominiumStatement.FieldsName.ReferenceDateFinal]?.To<DateTime>().Date ?? DateTime.MinValue;
            condominiumStatement.DocValue = row[CondominiumStatement.FieldsName.DocValue]?.To<decimal>() ?? 0m;
            condominiumStatement.Status = row[CondominiumStatement.FieldsName.Status]?.To<int>() ?? 0;
            condominiumStatement.Validate();

            return condominiumStatement;
        }

        /// <summary>
        /// Copies the row's values for the failure report along with the error message. RecordType
        /// is parsed to an int here and becomes 0 when the cell is not numeric, for example "A"
        /// gives 0. DocValue is not copied.
        /// </summary>
        CondominiumStatementNotImported CreateCondominiumStatementNotImported(DataRow row, string errorMessage)
        {
            CondominiumStatementNotImported condominiumStatementNotImported = DBContractOne.CreateObject<CondominiumStatementNotImported>();
            condominiumStatementNotImported.IdentificationCode = row[CondominiumStatement.FieldsName.IdentificationCode].ToString();
            condominiumStatementNotImported.UndertakingId = row[CondominiumStatement.FieldsName.UndertakingId]?.To<int>() ?? 0;
            condominiumStatementNotImported.Description = row[CondominiumStatement.FieldsName.Description].ToString();
            condominiumStatementNotImported.RecordType = int.TryParse(row[CondominiumStatement.FieldsName.RecordType]?.ToString(), out int recordType) ? recordType : 0;
            condominiumStatementNotImported.ReferenceDateInitial = row[CondominiumStatement.FieldsName.ReferenceDateInitial]?.To<DateTime>().Date ?? DateTime.MinValue;
            condominiumStatementNotImported.ReferenceDateFinal = row[CondominiumStatement.FieldsName.ReferenceDateFinal]?.To<DateTime>().Date ?? DateTime.MinValue;
            condominiumStatementNotImported.Status = row[CondominiumStatement.FieldsName.Status]?.To<int>() ?? 0;
            condominiumStatementNotImported.ErrorMessage = errorMessage;

            return condominiumStatementNotImported;
        }

        /// <summary>
        /// Checks each of the eight columns against the type expected for it. RecordType is checked
        /// as a string, while UndertakingId and Status are checked as Int32.
        /// </summary>
        void ValidFieldsSheetListItems(DataRow row)
        {
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.IdentificationCode, DbType.String);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.UndertakingId, DbType.Int32);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.Description, DbType.String);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.RecordType, DbType.String);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.ReferenceDateInitial, DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.ReferenceDateFinal, DbType.DateTime);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.DocValue, DbType.Decimal);
            _spreadSheetValidations.ValidFields(row, CondominiumStatement.FieldsName.Status, DbType.Int32);
        }

        void ValidIfUndertaking(Undertaking undertaking)
        {
            // The message names the undertaking's code and name; the import loop records it as the
            // row's error.
            if (!undertaking.IsAvailable())
                throw new Exception($"Empreendimento [{undertaking.Code}]-[{undertaking.Name}] não está disponível.");
        }

        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            // Start always reports 0 and End always reports 100, with the progress bar flag set to
            // true.
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, true, ""));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, true, ""));
        }

        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            // Called once per row by CreateCondominiumStatements with the percentage computed for
            // that row.
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
        }
    }
}
