/*
 * Holds the ordered column-name lists for each tab of a contract import sheet: contract header,
 * contract lines, sales information, enterprises, products, grouper items and equipment. The names
 * come from the FieldsName structs of the matching sheet classes, with a few exceptions built by
 * hand. The lists are public static fields of mutable List type, so every caller shares them and
 * any change to one is seen everywhere. The class has no instance state.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    public class SheetHelper
    {
        /// <summary>
        /// The constructor does nothing; all members are static, so no instance is needed to read
        /// them.
        /// </summary>
        public SheetHelper()
        {

        }

        #region Colunas do preenchimento das abas
        /// <summary>
        /// The payment-method column is taken from the B1 Document field names rather than from
        /// DocumentSheet. The classification column is named by appending Id to DocumentSheet's
        /// Classification name, so it differs from that field name.
        /// </summary>
        public static List<string> HeaderColumnsContract = new List<string>()
        {
              DocumentSheet.FieldsName.Id,
              DocumentSheet.FieldsName.DocEntry,
              DocumentSheet.FieldsName.DocDate,
              DocumentSheet.FieldsName.DocDueDate,
              DocumentSheet.FieldsName.CardCode,
              DocumentSheet.FieldsName.CardName,
              Obberel.DI.B1.Documents.Document.FieldsName.PeyMethod,  
              DocumentSheet.FieldsName.SlpCode,
              DocumentSheet.FieldsName.Project,  
              DocumentSheet.FieldsName.Comments,
              DocumentSheet.FieldsName.GroupNum,
              DocumentSheet.FieldsName.CompanyID, 
              DocumentSheet.FieldsName.Header,
              DocumentSheet.FieldsName.Footer,
              DocumentSheet.FieldsName.Classification + "Id",
              DocumentSheet.FieldsName.ObjectOfTheContract,
              DocumentSheet.FieldsName.AllowChangePartner,
              DocumentSheet.FieldsName.Currency,
              DocumentSheet.FieldsName.AvailableProduct,
              DocumentSheet.FieldsName.ProductSaleReportType
        };      

        /// <summary>
        /// ItemName is a literal string rather than a DocumentLineSheet constant, so it does not
        /// follow any change to that class's field names. Like the other detail lists, this one
        /// starts with the row Id followed by a link to the imported header.
        /// </summary>
        public static List<string> LineColumnsCntLine = new List<string>()
        {
             DocumentLineSheet.FieldsName.Id,
             DocumentLineSheet.FieldsName.DocumentImportId,
             DocumentLineSheet.FieldsName.ItemCode,
             "ItemName",
             DocumentLineSheet.FieldsName.WhsCode,
             DocumentLineSheet.FieldsName.Usage, 
             DocumentLineSheet.FieldsName.Quantity,
             DocumentLineSheet.FieldsName.PriceUnit,
             DocumentLineSheet.FieldsName.OcrCode,
             DocumentLineSheet.FieldsName.OcrCode2,
             DocumentLineSheet.FieldsName.OcrCode3,
             DocumentLineSheet.FieldsName.OcrCode4,
             DocumentLineSheet.FieldsName.OcrCode5,
             DocumentLineSheet.FieldsName.MeasureUnit,
             DocumentLineSheet.FieldsName.QtdHired,
             DocumentLineSheet.FieldsName.LineNum,
             DocumentLineSheet.FieldsName.ProjectCode,
             DocumentLineSheet.FieldsName.SlpCode,
             DocumentLineSheet.FieldsName.FinancialIndexId, 
             DocumentLineSheet.FieldsName.MeasurementById,
             DocumentLineSheet.FieldsName.BillingType,
             DocumentLineSheet.FieldsName.RecurrenceType,
             DocumentLineSheet.FieldsName.InstallmentsTotal,
             DocumentLineSheet.FieldsName.DateBillingBase,
             DocumentLineSheet.FieldsName.DueDateBase,
             DocumentLineSheet.FieldsName.BirthdayDate,
             DocumentLineSheet.FieldsName.InicialBalance,
             DocumentLineSheet.FieldsName.ReadjustmentValueType,
             DocumentLineSheet.FieldsName.DueDateBaseDay,
             DocumentLineSheet.FieldsName.DateBillingBaseDay,
             DocumentLineSheet.FieldsName.TypeCalculation,   
             DocumentLineSheet.FieldsName.ReferenceDate,
             DocumentLineSheet.FieldsName.SaleReportValueBase,
             DocumentLineSheet.FieldsName.SaleReportValueSource,
             DocumentLineSheet.FieldsName.SaleRepRangeType,
             DocumentLineSheet.FieldsName.CondominiumIndexTypeId,
             DocumentLineSheet.FieldsName.GrossUpPercent,
             DocumentLineSheet.FieldsName.UseListItems
        };   

        /// <summary>
        /// Each sales-information row ties to both the imported header, through DocumentImportId,
        /// and a contract line, through LineId.
        /// </summary>
        public static List<string> ColumnsCntSalesInformation = new List<string>()
        {
             DocumentLineSheetSalesInfomation.FieldsName.Id,
             DocumentLineSheetSalesInfomation.FieldsName.DocumentImportId,
             DocumentLineSheetSalesInfomation.FieldsName.LineId,
             DocumentLineSheetSalesInfomation.FieldsName.InitialValue,
             DocumentLineSheetSalesInfomation.FieldsName.EndValue,
             DocumentLineSheetSalesInfomation.FieldsName.Percent,
             DocumentLineSheetSalesInfomation.FieldsName.RevenueTypeId,
             DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataInicial,
             DocumentLineSheetSalesInfomation.FieldsName.EffectiveDataFinal
        };  

        /// <summary>
        /// Enterprise rows pair an enterprise code with a distribution percentage for the imported
        /// header.
        /// </summary>
        public static List<string> ColumnsCntEnterprise = new List<string>()
        {
             DocumentLineSheetEnterprise.FieldsName.Id,
             DocumentLineSheetEnterprise.FieldsName.DocumentImportId,
             DocumentLineSheetEnterprise.FieldsName.EnterpriseCode,
             DocumentLineSheetEnterprise.FieldsName.DistributionPercentage
        };  

        /// <summary>
        /// This list and the two after it spell the link column DocumentImportID, with an
        /// upper-case ID, unlike the earlier lists, which use DocumentImportId.
        /// </summary>
        public static List<string> ProductColumns = new List<string>()
        {
            DocumentUndertakingProductSheet.FieldsName.Id,
            DocumentUndertakingProductSheet.FieldsName.DocumentImportID, 
            DocumentUndertakingProductSheet.FieldsName.ProductCode
        };    

        public static List<string> GrouperItemColumns = new List<string>()
        {
             GrouperItemSheet.FieldsName.Id,
             GrouperItemSheet.FieldsName.DocumentImportID,
             GrouperItemSheet.FieldsName.ItemCode,
             GrouperItemSheet.FieldsName.ItemName,
             GrouperItemSheet.FieldsName.MeasureUnitId,
             GrouperItemSheet.FieldsName.BirthdayDate,
             GrouperItemSheet.FieldsName.UsageId
        };     

        /// <summary>
        /// Equipment rows carry values, dates, status and a service call number alongside the item
        /// code and serial number.
        /// </summary>
        public static List<string> EquipmentColumns = new List<string>()
        {
             EquipmentSheet.FieldsName.Id,
             EquipmentSheet.FieldsName.DocumentImportID,
             EquipmentSheet.FieldsName.ItemCode,
             EquipmentSheet.FieldsName.ItemName,
             EquipmentSheet.FieldsName.BusinessLine,
             EquipmentSheet.FieldsName.InitialValue,
             EquipmentSheet.FieldsName.CurrentValue,
             EquipmentSheet.FieldsName.InvoicedValue,
             EquipmentSheet.FieldsName.Model,
             EquipmentSheet.FieldsName.SLA,
             EquipmentSheet.FieldsName.SerialNumber,
             EquipmentSheet.FieldsName.MachineLocation,
             EquipmentSheet.FieldsName.Base,
             EquipmentSheet.FieldsName.StartDate,
             EquipmentSheet.FieldsName.EndDate,
             EquipmentSheet.FieldsName.BillingStartDate,
             EquipmentSheet.FieldsName.Status,
             EquipmentSheet.FieldsName.ServiceCallNumber,
             EquipmentSheet.FieldsName.SalesforceId       
        };
        #endregion
    }
}
