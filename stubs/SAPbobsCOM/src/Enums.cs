// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the enumerations they name.
namespace SAPbobsCOM
{
    /// <summary>Business object kinds; the document kinds carry the object codes the callers' own enums give them (13 invoice, 17 order...).</summary>
    public enum BoObjectTypes
    {
        oBusinessPartners = 2, oItems = 4, oUserTables = 5, oInvoices = 13, oCreditNotes = 14, oDeliveryNotes = 15, oReturns = 16,
        oOrders = 17, oPurchaseInvoices = 18, oPurchaseCreditNotes = 19, oPurchaseDeliveryNotes = 20, oPurchaseReturns = 21,
        oPurchaseOrders = 22, oQuotations = 23, oJournalEntries = 30, oContacts = 33, oInventoryGenEntry = 59, oInventoryGenExit = 60,
        oActivityTypes = 66, oItemGroups = 52, oUserFields = 152, oUserQueries = 160, oQueryCategories = 161, oServiceCalls = 191,
        oFormattedSearches = 170, oAlternateCatNum = 206, oUserObjectsMD = 206001, oUserPermissionTree = 220, oAttachments2 = 221,
        oDrafts = 112, oDownPayments = 203, oPurchaseDownPayments = 204, oCorrectionInvoice = 132, oCorrectionInvoiceReversal = 165,
        oCorrectionPurchaseInvoice = 163, oCorrectionPurchaseInvoiceReversal = 164, oReturnRequest = 234000031,
        oGoodsReturnRequest = 234000032, oPurchaseQuotations = 540000006, oPurchaseRequest = 1470000113, BoRecordset = 300,
    }

    public enum BoYesNoEnum { tNO = 0, tYES = 1 }

    public enum BoFieldTypes { db_Alpha = 0, db_Memo = 1, db_Numeric = 2, db_Date = 3, db_Float = 4 }

    /// <summary>
    /// The subtypes here are numbered 0 to 11 in order of listing, whereas SAPbobsCOM gives them
    /// other values, so a subtype's number in this stub is not the number the real API uses.
    /// </summary>
    public enum BoFldSubTypes { st_None = 0, st_Price = 1, st_Percentage = 2, st_Sum = 3, st_Time = 4, st_Address = 5, st_Image = 6, st_Link = 7, st_Measurement = 8, st_Phone = 9, st_Quantity = 10, st_Rate = 11 }

    public enum BoDocumentTypes { dDocument_Items = 0, dDocument_Service = 1 }

    /// <summary>Document and line status; bos_Close is the callers' other name for bost_Close.</summary>
    public enum BoStatus { bost_Open = 0, bost_Close = 1, bost_Paid = 2, bost_Delivered = 3, bos_Close = bost_Close }

    public enum BoWfTransOpt { wf_RollBack = 0, wf_Commit = 1 }

    /// <summary>Database server kinds, numbered as Obberel.DI.DbServerType numbers them (4, 6, 9).</summary>
    public enum BoDataServerTypes
    {
        /// <summary>
        /// Only these server kinds exist in this stub, whereas SAPbobsCOM also has others, such as
        /// dst_MSSQL and dst_MAXDB.
        /// </summary>
        dst_MSSQL2005 = 4, dst_MSSQL2008 = 6, dst_MSSQL2012 = 7, dst_MSSQL2014 = 8, dst_HANADB = 9,
        dst_MSSQL2016 = 10, dst_MSSQL2017 = 11, dst_MSSQL2019 = 15,
    }

    public enum DownPaymentTypeEnum { dptRequest = 0, dptInvoice = 1 }

    public enum BoXmlExportTypes { xet_AllNodes = 0, xet_ExportImportMode = 1 }

    /// <summary>
    /// SAPbobsCOM also has the line table kinds bott_MasterDataLines and bott_DocumentLines and the
    /// kind bott_NoObjectAutoIncrement, which this stub lacks.
    /// </summary>
    public enum BoUTBTableType { bott_NoObject = 0, bott_MasterData = 1, bott_Document = 3 }

    public enum BoUDOObjType { boud_MasterData = 1, boud_Document = 3 }

    public enum BoSuppLangs { ln_English = 3, ln_Portuguese_Br = 19 }

    public enum BoUPTOptions { bou_FullReadNone = 0 }

    public enum AuthenticateUserResultsEnum { aturUsernamePasswordMatch = 0, aturUsernamePasswordMismatch = 1, aturUserHasBeenLocked = 2 }

    public enum BoItemTreeTypes { iNotATree = 0, iAssemblyTree = 1, iSalesTree = 2, iProductionTree = 3, iTemplateTree = 4, iIngredient = 5 }

    /// <summary>botpNo and tNO are the two names the callers give "no".</summary>
    public enum BoTaxPostAccEnum { botpNo = 0, tNO = botpNo, botpYes = 1 }

    public enum BoFormattedSearchActionEnum { bofsaNone = 0, bofsaQuery = 1 }

    public enum ServiceTypes { ProjectsService, ApprovalTemplatesService, ApprovalRequestsService, UnitOfMeasurementsService, UnitOfMeasurementGroupsService }

    public enum GeneralServiceDataInterfaces { gsGeneralData, gsGeneralDataParams }

    public enum ProjectsServiceDataInterfaces { psProject, psProjectParams }

    public enum ApprovalTemplatesServiceDataInterfaces { atsApprovalTemplateParams, atsdiApprovalTemplateParams = atsApprovalTemplateParams, atsdiApprovalTemplatesParams }

    public enum ApprovalRequestsServiceDataInterfaces { arsApprovalRequestParams }

    public enum UnitOfMeasurementsServiceDataInterfaces { umsUnitOfMeasurement, umsUnitOfMeasurementParams }

    public enum UnitOfMeasurementGroupsServiceDataInterfaces { gsUnitOfMeasurementGroup, gsUnitOfMeasurementGroupParams }
}
