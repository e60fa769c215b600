/*
 * Turns the rows of an imported item spreadsheet into ContractLineItem objects and reports
 * progress through three process events. CreateContractLineItemsByDataTable walks the table and
 * passes each row to CreateContractLineItemByDataRow. That method checks that description, measure
 * unit and unit price are filled, copies the columns into a new item, then checks the unit against
 * the UnitMeasure records. Any failure throws out of the loop, so no partial list is returned.
 * After each converted row, OnProcessDoc is raised with the running percentage. The service can
 * also write the item template stored in the project resources to a chosen folder, and it exposes
 * the 17 item column names.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.UnitMeasures;
using Obberel.Framework;
using Obberel.DI;

using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.ContractLineItems
{
    public class ContractLineItemService : IContractLineItemService, IProcess
    {
        #region Fields
        /// <summary>
        /// Exposed only through QtdColumnsSheetItems; the row conversion in this class does not
        /// read it.
        /// </summary>
        private const int QTD_COLUMNS_SHEET_ITEMS = 6;
        private IDirectoryHelper _directoryHelper;
        private ISpreadSheetValidations _spreadSheetValidations;
        #endregion

        #region Public Methods & Properties
        /// <summary>
        /// Each raiser below uses ?.Invoke, so raising an event with no subscribers does nothing.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// Each service instance creates its own directory and spreadsheet-validation helpers here.
        /// </summary>
        public ContractLineItemService()
        {
            this._directoryHelper = new DirectoryHelper();
            this._spreadSheetValidations = new SpreadSheetValidations();
        }
        public int QtdColumnsSheetItems => QTD_COLUMNS_SHEET_ITEMS;

        /// <summary>
        /// Lista de Colunas referente a entidade Contratos - Itens 
        /// </summary>
        public List<string> ContractLineItemColumns => new List<string>(){
            ContractLineItem.FieldsName.Description,
            ContractLineItem.FieldsName.MeasureUnitId,
            ContractLineItem.FieldsName.PriceUnit,
            ContractLineItem.FieldsName.DaysForDelivery,
            ContractLineItem.FieldsName.ItemCode,
            ContractLineItem.FieldsName.ItemName,
            ContractLineItem.FieldsName.PrjCode,
            ContractLineItem.FieldsName.OcrCode,
            ContractLineItem.FieldsName.OcrCodeName,
            ContractLineItem.FieldsName.OcrCode2,
            ContractLineItem.FieldsName.OcrCode2Name,
            ContractLineItem.FieldsName.OcrCode3,
            ContractLineItem.FieldsName.OcrCode3Name,
            ContractLineItem.FieldsName.OcrCode4,
            ContractLineItem.FieldsName.OcrCode4Name,
            ContractLineItem.FieldsName.OcrCode5,
            ContractLineItem.FieldsName.OcrCode5Name,
        };

        /// <summary>
        /// Salvar planilha de Contrato - Itens no diretorio informando
        /// </summary>
        /// <param name="targetPath">Diretorio do arquivo</param>
        public void SaveSheetInDirectory(string targetPath)
        {
            // The file name goes through i18n, so the saved template's name follows the current
            // language while its contents are always the same resource.
            var filename = $"{"Planilha de Lista de Itens".i18n()}.xlsx";
            this._directoryHelper.SaveFileInDirectory(targetPath, filename , Properties.Resources.Planilha_de_Lista_de_Itens);
        }



        /// <summary>
        /// Colentar os itens de contratos de acordo com o dt informado
        /// </summary>
        /// <param name="dataTable">Itens a imporatar</param>
        /// <returns>Lista de itens</returns>
        public List<ContractLineItem> CreateContractLineItemsByDataTable(DataTable dataTable)
        {

            List<ContractLineItem> contractLineItems = new List<ContractLineItem>();

            // A null table yields an empty list instead of an exception, and no progress event is
            // raised.
            if (dataTable is null)
                return contractLineItems;

            foreach (DataRow row in dataTable.Rows)
            {
                // The percentage is computed before the row is converted but reported only after
                // the item is added, so a row that throws never reports its percent.
                int percent = this.CalcPercentage(dataTable, row);
                var lineItem = CreateContractLineItemByDataRow(row);

                contractLineItems.Add(lineItem);

                // Progress is raised once per row, and the last row reports 100 because it is row
                // Count of Count.
                this.SetOnProcessDoc(percent, true);
            }

            return contractLineItems;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Calcula a barra de processamento
        /// </summary>
        /// <param name="dataTable">tabela referencia</param>
        /// <param name="row">linha atual</param>
        /// <returns>retorna o valor para barra de progresso</returns>
        private int CalcPercentage(DataTable dataTable, DataRow row)
        {
            // Count is at least 1 here, because this is only called from inside the loop over the
            // same table, so the division below is never by zero.
            int qtdRows = dataTable.Rows.Count;
            int currentRow = dataTable.Rows.IndexOf(row) + 1;
            // Integer division truncates: with 3 rows, the rows report 33, 66 and 100.
            int percent = currentRow * 100 / qtdRows;

            return percent;
        }

        /// <summary>
        /// Cria um item de Contrato de acordo com a linha passada
        /// </summary>
        /// <param name="row">Linha do data table</param>
        /// <returns>novo item do contrato</returns>
        public ContractLineItem CreateContractLineItemByDataRow(DataRow row)
        {
            // Valida os campos se estão preenchidos corretamente.
            this.ValidFieldsSheetListItems(row);

            // Required-field validation runs before this conversion, so a blank required cell is
            // reported before any conversion is attempted on it.
            var lineItem = this.CreateLineItemByDataRow(row);

            // Valida se a unidade de medida está cadastrada e confere.
            this.ValidMeasurementUnit(lineItem);

            return lineItem;
        }

        /// <summary>
        /// Copies each column by name. PriceUnit and DaysForDelivery read the DataRow indexer
        /// directly, which throws when the column is absent; the other columns go through
        /// DataRowHelper.
        /// </summary>
        private ContractLineItem CreateLineItemByDataRow(DataRow row)
        {
            var dataRowHelper = new DataRowHelper(row);
            var lineItem = DBContractOne.CreateObject<ContractLineItem>();
            lineItem.Description = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.Description);
            lineItem.MeasureUnitId = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.MeasureUnitId);
            // Falls back to 0 only when the indexer returns null; how a DBNull cell converts is
            // left to To<decimal>, and the same applies to DaysForDelivery below.
            lineItem.PriceUnit = row[ContractLineItem.FieldsName.PriceUnit]?.To<decimal>() ?? 0;
            lineItem.DaysForDelivery = row[ContractLineItem.FieldsName.DaysForDelivery]?.To<int>() ?? 0;
            lineItem.ItemCode = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.ItemCode);
            lineItem.ItemName = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.ItemName);
            lineItem.PrjCode = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.PrjCode);
            lineItem.OcrCode = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode);
            lineItem.OcrCode2 = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode2);
            lineItem.OcrCode3 = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode3);
            lineItem.OcrCode4 = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode4);
            lineItem.OcrCode5 = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode5);
            lineItem.OcrCodeName = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCodeName);
            lineItem.OcrCode2Name = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode2Name);
            lineItem.OcrCode3Name = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode3Name);
            lineItem.OcrCode4Name = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode4Name);
            lineItem.OcrCode5Name = dataRowHelper.GetValue<string>(ContractLineItem.FieldsName.OcrCode5Name);

            return lineItem;
        }

        /// <summary>
        /// Valida campos vazios na linha da planilha
        /// </summary>
        /// <param name="row"></param>
        /// <exception cref="Exception"></exception>
        private void ValidFieldsSheetListItems(DataRow row)
        {
            // Only these three columns are required; DaysForDelivery and the item, project and Ocr
            // columns may be left blank.
            this._spreadSheetValidations.ValidFields(row, ContractLineItem.FieldsName.Description, DbType.String);
            this._spreadSheetValidations.ValidFields(row, ContractLineItem.FieldsName.MeasureUnitId, DbType.String);
            this._spreadSheetValidations.ValidFields(row, ContractLineItem.FieldsName.PriceUnit, DbType.Decimal);
        }

        /// <summary>
        /// Verifica se existe a unidade de medida informada 
        /// </summary>
        /// <param name="lineItem">Item da unidade de medida</param>
        /// <exception cref="Exception"></exception>
        private void ValidMeasurementUnit(ContractLineItem lineItem)
        {
            // An empty unit is reported with the item's description before any database lookup is
            // made.
            if (Verify.IsNullOrEmpty(lineItem.MeasureUnitId))
                throw new Exception($"Unidade de medida não informada para o item com descrição [{lineItem.Description}]");

            // The unit is looked up using the MeasureUnitId text as its key.
            var measureUnit = DBContractOne.GetByKey<UnitMeasure>(lineItem.MeasureUnitId);

            // The stored Symbol must equal the sheet value exactly, and string.Equals is
            // case-sensitive, so a sheet value of kg does not match a symbol KG.
            if (Verify.IsNullOrEmpty(measureUnit.Symbol) || !measureUnit.Symbol.Equals(lineItem.MeasureUnitId))
                throw new Exception($"Unidade de medida [{lineItem.MeasureUnitId}] não cadastrada para o item com descrição [{lineItem.Description}]. " +
                                          $"Cadastre em Configurações => Unidades de Medida.");
        }
        #endregion

        #region Set Event OnProcessDoc
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            // Start always reports 0 percent, and End below always reports 100.
            this.OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percentProcessed: 0,
                                                                          description: description,
                                                                          showProgressBar: true,
                                                                          textOnStatusBar: ""));
        }
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            this.OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percentProcessed: 100,
                                                                        description: description,
                                                                        showProgressBar: true,
                                                                        textOnStatusBar: ""));
        }

        /// <summary>
        /// Used for per-row progress: the description is left empty, and the caller's progress-bar
        /// flag and status-bar text are passed through.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            this.OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percentProcessed: percent,
                                                                     description: "",
                                                                     showProgressBar: showProgressBar,
                                                                     textOnStatusBar: textOnStatusBar));
        }
        #endregion
    }   
}
