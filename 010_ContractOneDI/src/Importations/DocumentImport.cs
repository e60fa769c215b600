/*
 * Stores one imported document header in a database table through the TableAdapter base, together
 * with its child lists of lines, reasons and representatives. Typed properties read and write
 * TableAdapterField values, and several enum properties are second views over the same integer
 * column. On add and on update a before-hook recomputes DocTotal, checks required values and
 * passes the header user fields and columns to UserFieldHelper. An after-hook then stamps the
 * header Id onto every child and saves the three child lists. Selects add the contract header
 * user-field columns first and pass columns back to the helper afterwards, while GetBy and
 * GetByReturnIntegration build filtered queries over the same table.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace ContractOne.DI.Importations;
/// <summary>
/// The persisted columns are the TableAdapterField members below. Lines, Reasons, Representatives,
/// Sel and UserFieldItems are held only in memory on this object, and the child lists are persisted
/// by the after-save hook.
/// </summary>
public class DocumentImport : TableAdapter
{
    #region Variáveis Globais

    /// <summary>
    /// One helper per instance loads the user-field definitions and moves their values between the
    /// dynamic bag and the table columns.
    /// </summary>
    private readonly UserFieldHelper _userFieldHelper;
    /// <summary>
    /// Null until the UserFields getter first runs, which loads the header user fields and
    /// registers their columns. Assigning it through the setter skips that loading.
    /// </summary>
    private List<UserFieldD> _userFields;
    /// <summary>
    /// Null until LinesUserFields is first read. It only holds definitions, and no column is added
    /// for these line fields in this class.
    /// </summary>
    private List<UserFieldD> _linesUserFields;

    #region Definição de Campos da Tabela

    /// <summary>
    /// Primary key of the header. The after-save hook copies this value into every child row as
    /// DocumentImportId.
    /// </summary>
    private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private TableAdapterField m_IntegrationSource = new TableAdapterField(FieldsName.IntegrationSource, FieldsDescription.IntegrationSource, DbType.Int32);
    private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
    /// <summary>
    /// Integer column behind both StatusImportId and StatusImportEnum. A value equal to
    /// ImportStatusEnum.None makes the before-save check throw.
    /// </summary>
    private TableAdapterField m_StatusImportId = new TableAdapterField(FieldsName.StatusImportId, FieldsDescription.StatusImportId, DbType.Int32);
    /// <summary>
    /// Fields built with a number in place of a DbType are read back through GetString, and the
    /// number is the size passed to the field. Here that size is 1.
    /// </summary>
    private TableAdapterField m_DocType = new TableAdapterField(FieldsName.DocType, FieldsDescription.DocType, 1);
    private TableAdapterField m_CANCELED = new TableAdapterField(FieldsName.CANCELED, FieldsDescription.CANCELED, 1);
    private TableAdapterField m_ContactCode = new TableAdapterField(FieldsName.ContactCode, FieldsDescription.ContactCode, DbType.Int32);
    /// <summary>
    /// Required on add and update: DateTime.MinValue in this column makes the before-save check
    /// throw.
    /// </summary>
    private TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, FieldsDescription.DocDate, DbType.DateTime);
    private TableAdapterField m_DocRefDate = new TableAdapterField(FieldsName.DocRefDate, FieldsDescription.DocRefDate, DbType.DateTime);
    private TableAdapterField m_DocTime = new TableAdapterField(FieldsName.DocTime, FieldsDescription.DocTime, DbType.Int32);
    private TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, FieldsDescription.TaxDate, DbType.DateTime);
    private TableAdapterField m_DocDueDate = new TableAdapterField(FieldsName.DocDueDate, FieldsDescription.DocDueDate, DbType.DateTime);
    private TableAdapterField m_Reserve = new TableAdapterField(FieldsName.Reserve, FieldsDescription.Reserve, 1);
    /// <summary>
    /// Required on add and update: a null or empty CardCode makes the before-save check throw.
    /// </summary>
    private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
    private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
    private TableAdapterField m_BPDiscount = new TableAdapterField(FieldsName.BPDiscount, FieldsDescription.BPDiscount, DbType.Decimal);
    private TableAdapterField m_ShipToCode = new TableAdapterField(FieldsName.ShipToCode, FieldsDescription.ShipToCode, 50);
    private TableAdapterField m_PayToCode = new TableAdapterField(FieldsName.PayToCode, FieldsDescription.PayToCode, 50);
    private TableAdapterField m_PayMethod = new TableAdapterField(FieldsName.PayMethod, FieldsDescription.PayMethod, 15);
    private TableAdapterField m_Installmnt = new TableAdapterField(FieldsName.Installmnt, FieldsDescription.Installmnt, DbType.Int32);
    private TableAdapterField m_OwnerCode = new TableAdapterField(FieldsName.OwnerCode, FieldsDescription.OwnerCode, DbType.Int32);
    private TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
    /// <summary>
    /// Recomputed from the lines and DiscSum on every add and update, so any value set by hand
    /// before saving is overwritten.
    /// </summary>
    private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
    private TableAdapterField m_Profitability = new TableAdapterField(FieldsName.Profitability, FieldsDescription.Profitability, DbType.Decimal);
    private TableAdapterField m_BeforeDiscount = new TableAdapterField(FieldsName.BeforeDiscount, FieldsDescription.BeforeDiscount, DbType.Decimal);
    private TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
    /// <summary>
    /// Subtracted from the line total when DocTotal is recomputed.
    /// </summary>
    private TableAdapterField m_DiscSum = new TableAdapterField(FieldsName.DiscSum, FieldsDescription.DiscSum, DbType.Decimal);
    private TableAdapterField m_TotalExpns = new TableAdapterField(FieldsName.TotalExpns, FieldsDescription.TotalExpns, DbType.Decimal);
    private TableAdapterField m_Rounding = new TableAdapterField(FieldsName.Rounding, FieldsDescription.Rounding, DbType.Decimal);
    private TableAdapterField m_Tax = new TableAdapterField(FieldsName.Tax, FieldsDescription.Tax, DbType.Decimal);
    private TableAdapterField m_Carrier = new TableAdapterField(FieldsName.Carrier, FieldsDescription.Carrier, 15);
    private TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, FieldsDescription.Incoterms, DbType.Int32);
    private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 256);
    private TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int16);
    private TableAdapterField m_CompanyID = new TableAdapterField(FieldsName.CompanyID, FieldsDescription.CompanyID, DbType.Int32);
    private TableAdapterField m_Agreement = new TableAdapterField(FieldsName.Agreement, FieldsDescription.Agreement, DbType.Int32);
    private TableAdapterField m_ContractCode = new TableAdapterField(FieldsName.ContractCode, FieldsDescription.ContractCode, DbType.Int32);
    private TableAdapterField m_Source = new TableAdapterField(FieldsName.Source, FieldsDescription.Source, DbType.Int32);
    private TableAdapterField m_SplIDSeparation = new TableAdapterField(FieldsName.SplIDSeparation, FieldsDescription.SplIDSeparation, DbType.Int32);
    private TableAdapterField m_PrintedIn = new TableAdapterField(FieldsName.PrintedIn, FieldsDescription.PrintedIn, DbType.DateTime);
    private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
    private TableAdapterField m_DocNum = new TableAdapterField(FieldsName.DocNum, FieldsDescription.DocNum, DbType.Int32);
    private TableAdapterField m_NfRef = new TableAdapterField(FieldsName.NfRef, FieldsDescription.NfRef, 254);
    private TableAdapterField m_Programed = new TableAdapterField(FieldsName.Programed, FieldsDescription.Programed, DbType.Boolean);
    private TableAdapterField m_Header = new TableAdapterField(FieldsName.Header, FieldsDescription.Header, 4000);
    private TableAdapterField m_Footer = new TableAdapterField(FieldsName.Footer, FieldsDescription.Footer, 4000);
    private TableAdapterField m_DiscountTaxValue = new TableAdapterField(FieldsName.DiscountTaxValue, FieldsDescription.DiscountTaxValue, DbType.Decimal);
    private TableAdapterField m_DiscountPrcCondPayment = new TableAdapterField(FieldsName.DiscountPrcCondPayment, FieldsDescription.DiscountPrcCondPayment, DbType.Decimal);
    private TableAdapterField m_DocRef = new TableAdapterField(FieldsName.DocRef, FieldsDescription.DocRef, DbType.Int32);
    private TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 1000);
    private TableAdapterField m_DateTimeStartImportation = new TableAdapterField(FieldsName.DateTimeStartImportation, FieldsDescription.DateTimeStartImportation, DbType.DateTime);
    private TableAdapterField m_DateTimeEndImportation = new TableAdapterField(FieldsName.DateTimeEndImportation, FieldsDescription.DateTimeEndImportation, DbType.DateTime);
    /// <summary>
    /// Backs the StatusIntegration enum property, which decides whether an empty Lines list is
    /// allowed. It is a separate column from StatusIntegrationId.
    /// </summary>
    private TableAdapterField m_StatusIntegration = new TableAdapterField(FieldsName.StatusIntegration, FieldsDescription.StatusIntegration, DbType.Int32);
    private TableAdapterField m_VersionLayout = new TableAdapterField(FieldsName.VersionLayout, FieldsDescription.VersionLayout, 10);
    private TableAdapterField m_CpfCnpjClient = new TableAdapterField(FieldsName.CpfCnpjClient, FieldsDescription.CpfCnpjClient, 20);
    private TableAdapterField m_EmailClient = new TableAdapterField(FieldsName.EmailClient, FieldsDescription.EmailClient, 100);
    private TableAdapterField m_CpfCnpjDistributor = new TableAdapterField(FieldsName.CpfCnpjDistributor, FieldsDescription.CpfCnpjDistributor, 20);
    private TableAdapterField m_CodeReanson = new TableAdapterField(FieldsName.CodeReanson, FieldsDescription.CodeReanson, 20);
    private TableAdapterField m_IsFinalized = new TableAdapterField(FieldsName.IsFinalized, FieldsDescription.IsFinalized, DbType.Boolean);
    private TableAdapterField m_SiglaIndustry = new TableAdapterField(FieldsName.SiglaIndustry, FieldsDescription.SiglaIndustry, 20);
    private TableAdapterField m_TermNegotiated = new TableAdapterField(FieldsName.TermNegotiated, FieldsDescription.TermNegotiated, DbType.Int32);
    private TableAdapterField m_TypeSale = new TableAdapterField(FieldsName.TypeSale, FieldsDescription.TypeSale, DbType.Int32);
    private TableAdapterField m_Margin = new TableAdapterField(FieldsName.Margin, FieldsDescription.Margin, DbType.Decimal);
    private TableAdapterField m_TypeOrder = new TableAdapterField(FieldsName.TypeOrder, FieldsDescription.TypeOrder, 20);
    private TableAdapterField m_RecalculationDiscount = new TableAdapterField(FieldsName.RecalculationDiscount, FieldsDescription.RecalculationDiscount, 20);
    private TableAdapterField m_IndicatedCpfOrCnpj = new TableAdapterField(FieldsName.IndicatedCpfOrCnpj, FieldsDescription.IndicatedCpfOrCnpj, 5);
    private TableAdapterField m_PointCommercial = new TableAdapterField(FieldsName.PointCommercial, FieldsDescription.PointCommercial, 50);
    /// <summary>
    /// Separate integer column, exposed only as a plain int through StatusIntegrationId. It is not
    /// the column read by the StatusIntegration enum property.
    /// </summary>
    private TableAdapterField m_StatusIntegrationId = new TableAdapterField(FieldsName.StatusIntegrationId, FieldsDescription.StatusIntegrationId, DbType.Int32);
    private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
    private TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsDescription.Project, 20);
    private TableAdapterField m_Classification = new TableAdapterField(FieldsName.Classification, FieldsDescription.Classification, DbType.Int32);
    private TableAdapterField m_ContractOriginId = new TableAdapterField(FieldsName.ContractOriginId, FieldsDescription.ContractOriginId, 100);
    private TableAdapterField m_ProBonoRelationShip = new TableAdapterField(FieldsName.ProBonoRelationShip, FieldsDescription.ProBonoRelationShip, 1);
    private TableAdapterField m_ExpensesRefund = new TableAdapterField(FieldsName.ExpensesRefund, FieldsDescription.ExpensesRefund, 1);
    private TableAdapterField m_ObjectOfTheContract = new TableAdapterField(FieldsName.ObjectOfTheContract, FieldsDescription.ObjectOfTheContract, 4000);
    private TableAdapterField m_Fine = new TableAdapterField(FieldsName.Fine, FieldsDescription.Fine, 4000);
    private TableAdapterField m_AllowAdvance = new TableAdapterField(FieldsName.AllowAdvance, FieldsDescription.AllowAdvance, 1);
    private TableAdapterField m_Royalties = new TableAdapterField(FieldsName.Royalties, FieldsDescription.Royalties, 1);
    private TableAdapterField m_RoyaltiesDesc = new TableAdapterField(FieldsName.RoyaltiesDesc, FieldsDescription.RoyaltiesDesc, 4000);
    private TableAdapterField m_DocRefTypeId = new TableAdapterField(FieldsName.DocRefTypeId, FieldsDescription.DocRefTypeId, DbType.Int32);
    /// <summary>
    /// GetBy filters on this column to split contract-reference imports from all the others.
    /// </summary>
    private TableAdapterField m_FilterDocRefTypeId = new TableAdapterField(FieldsName.FilterDocRefTypeId, FieldsDescription.FilterDocRefTypeId, DbType.Int32);
    private TableAdapterField m_DocCur = new TableAdapterField(FieldsName.DocCur, FieldsDescription.DocCur, 3);
    private TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
    /// <summary>
    /// The column is named OriginEntity, but the properties DocumentImportSource and
    /// DocumentImportSourceEnum read and write it.
    /// </summary>
    private TableAdapterField m_OriginEntity = new TableAdapterField(FieldsName.OriginEntity, FieldsDescription.OriginEntity, DbType.Int32);
    private TableAdapterField m_ServiceId = new TableAdapterField(FieldsName.ServiceId, FieldsDescription.ServiceId, 100);
    private TableAdapterField m_ReceiptDate = new TableAdapterField(FieldsName.ReceiptDate, FieldsDescription.ReceiptDate, DbType.DateTime);
    /// <summary>
    /// GetBy filters on this column instead of DocDate when the caller asks for the creation date
    /// type.
    /// </summary>
    private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);

    private TableAdapterField m_ProductSaleReportType = new TableAdapterField(FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, DbType.Int32);

    #endregion

    #endregion

    #region Construtores

    /// <summary>
    /// Ties the adapter to Definition.TableName and wires all persistence hooks. Every instance,
    /// including those made by the factory, runs validation and child saving through these
    /// handlers.
    /// </summary>
    public DocumentImport() : base(Definition.TableName, false)
    {
        _userFieldHelper = new UserFieldHelper();

        // Starts empty. AddUserFieldsToColumns later adds one key per user field, named with the
        // prefixed field name.
        UserFieldItems = new ExpandoObject();

        // Add and update share one validation handler, so the required-value checks and the
        // DocTotal refresh apply to both.
        OnBeforeAdd += DocumentImport_OnBeforeAdd;
        OnBeforeUpdate += DocumentImport_OnBeforeAdd;

        // The child lists start empty rather than null, so the hooks can call ForEach, Count and
        // Sum on a new header without null checks.
        Lines = new List<DocumentImportLine>();
        Reasons = new List<DocumentImportReason>();
        Representatives = new List<DocumentImportRepresentative>();

        // Add and update share one after-save handler, so children are re-stamped and saved after
        // either operation.
        OnAfterUpdate += DocumentImport_OnAfterUpdate;
        OnAfterAdd += DocumentImport_OnAfterUpdate;

        // Before a select the user-field columns must exist so that they are part of the query.
        // After the select their values are handed to the helper.
        OnBeforeSelect += DocumentImport_OnBeforeSelect;
        OnAfterSelect += DocumentImport_OnAfterSelect;
    }

    /// <summary>
    /// Runs the parameterless constructor first, so the hooks and empty lists are in place before
    /// CopyBy brings in the other document's values.
    /// </summary>
    public DocumentImport(DocumentImport pDocumentImport) : this()
    {
        CopyBy(pDocumentImport);
    }

    /// <summary>
    /// Runs after the header row is written, so Id holds this header's key when it is copied into
    /// the children.
    /// </summary>
    private void DocumentImport_OnAfterUpdate(object sender, TableAdapterEventArgs e)
    {
        // The children must carry the header Id before SaveLines runs. Otherwise they would be
        // written with whatever DocumentImportId they held before.
        Lines.ForEach(c => c.DocumentImportId = Id);
        Reasons.ForEach(c => c.DocumentImportId = Id);
        Representatives.ForEach(c => c.DocumentImportId = Id);

        // Lines, reasons and representatives are saved one after another, each as its own list
        // through the base SaveLines.
        SaveLines(Lines);
        SaveLines(Reasons);
        SaveLines(Representatives);
    }

    /// <summary>
    /// Validation runs in a fixed order: total refresh, line check, CardCode, DocDate, import
    /// status, then user fields. The first failing check throws and stops the save, and the later
    /// steps do not run.
    /// </summary>
    private void DocumentImport_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        // Runs before any check, so DocTotal is already updated even when one of the checks below
        // throws.
        RefreshTotal();

        // A document whose StatusIntegration is Canceled may be saved with no lines. Any other
        // status needs at least one line.
        if (StatusIntegration != StatusIntegrationEnum.Canceled)
        {
            if (Lines.Count == 0)
                throw new Exception("Nenhum item informado".i18n());
        }

        // IsNullOrEmpty treats both null and an empty string as a missing business partner.
        if (string.IsNullOrEmpty(CardCode))
            throw new Exception("Parceiro de negócio não informado no documento de importação".i18n());

        // An unset DateTime read from the column returns MinValue, which is treated here as no
        // date.
        if (DocDate == DateTime.MinValue)
            throw new Exception("Data do documento não informada no documento de importação".i18n());

        // Checks the enum view of StatusImportId, so a stored 0 is rejected only if 0 is the value
        // of ImportStatusEnum.None.
        if (StatusImportEnum == ImportStatusEnum.None)
            throw new Exception("Status da importação não informado no documento de importação".i18n());

        // Runs last, only after every required-value check has passed.
        FillColumnsbyUserFields();
    }

    /// <summary>
    /// DocTotal is the sum of LineTotal over Lines minus DiscSum, and other amounts such as Tax or
    /// TotalExpns are not added. For example, lines of 100 and 50 with DiscSum 20 give 130. With no
    /// lines the result is minus DiscSum.
    /// </summary>
    private void RefreshTotal()
    {
        DocTotal = Lines.Sum(c => c.LineTotal) - DiscSum;
    }

    #endregion

    #region Propriedades

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int DocEntry
    {
        get => m_DocEntry.GetInt32();
        set => m_DocEntry.Value = value;
    }

    public int IntegrationSource
    {
        get => m_IntegrationSource.GetInt32();
        set => m_IntegrationSource.Value = value;
    }

    /// <summary>
    /// Shares m_IntegrationSource with IntegrationSource, so setting either one changes the other.
    /// The getter casts the stored int straight to the enum.
    /// </summary>
    public IntegrationSourceEnum IntegrationSourceEnum
    {
        get => (IntegrationSourceEnum)m_IntegrationSource.GetInt32();
        set => m_IntegrationSource.Value = (int)value;
    }

    public DateTime DocRefDate
    {
        get => m_DocRefDate.GetDateTime();
        set => m_DocRefDate.Value = value;
    }

    public string DocType
    {
        get => m_DocType.GetString();
        set => m_DocType.Value = value;
    }

    public string CANCELED
    {
        get => m_CANCELED.GetString();
        set => m_CANCELED.Value = value;
    }

    public int ContactCode
    {
        get => m_ContactCode.GetInt32();
        set => m_ContactCode.Value = value;
    }

    /// <summary>
    /// Checked against DateTime.MinValue by the before-save hook. GetBy and GetByReturnIntegration
    /// filter on it.
    /// </summary>
    public DateTime DocDate
    {
        get => m_DocDate.GetDateTime();
        set => m_DocDate.Value = value;
    }

    public int DocTime
    {
        get => m_DocTime.GetInt32();
        set => m_DocTime.Value = value;
    }

    public DateTime TaxDate
    {
        get => m_TaxDate.GetDateTime();
        set => m_TaxDate.Value = value;
    }

    public DateTime DocDueDate
    {
        get => m_DocDueDate.GetDateTime();
        set => m_DocDueDate.Value = value;
    }

    public string Reserve
    {
        get => m_Reserve.GetString();
        set => m_Reserve.Value = value;
    }

    public string CardCode
    {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }

    public string CardName
    {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }

    public decimal BPDiscount
    {
        get => m_BPDiscount.GetDecimal();
        set => m_BPDiscount.Value = value;
    }

    public string ShipToCode
    {
        get => m_ShipToCode.GetString();
        set => m_ShipToCode.Value = value;
    }

    public string PayToCode
    {
        get => m_PayToCode.GetString();
        set => m_PayToCode.Value = value;
    }

    public string PayMethod
    {
        get => m_PayMethod.GetString();
        set => m_PayMethod.Value = value;
    }

    public int Installmnt
    {
        get => m_Installmnt.GetInt32();
        set => m_Installmnt.Value = value;
    }

    public int OwnerCode
    {
        get => m_OwnerCode.GetInt32();
        set => m_OwnerCode.Value = value;
    }

    public int SlpCode
    {
        get => m_SlpCode.GetInt32();
        set => m_SlpCode.Value = value;
    }

    /// <summary>
    /// Overwritten by RefreshTotal on every add and update.
    /// </summary>
    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }

    public decimal Profitability
    {
        get => m_Profitability.GetDecimal();
        set => m_Profitability.Value = value;
    }

    public decimal BeforeDiscount
    {
        get => m_BeforeDiscount.GetDecimal();
        set => m_BeforeDiscount.Value = value;
    }

    public decimal DiscPrcnt
    {
        get => m_DiscPrcnt.GetDecimal();
        set => m_DiscPrcnt.Value = value;
    }

    public decimal DiscSum
    {
        get => m_DiscSum.GetDecimal();
        set => m_DiscSum.Value = value;
    }

    public decimal TotalExpns
    {
        get => m_TotalExpns.GetDecimal();
        set => m_TotalExpns.Value = value;
    }

    public decimal Tax
    {
        get => m_Tax.GetDecimal();
        set => m_Tax.Value = value;
    }

    public string Carrier
    {
        get => m_Carrier.GetString();
        set => m_Carrier.Value = value;
    }

    public int Incoterms
    {
        get => m_Incoterms.GetInt32();
        set => m_Incoterms.Value = value;
    }

    public string Comments
    {
        get => m_Comments.GetString();
        set => m_Comments.Value = value;
    }

    public short GroupNum
    {
        get => m_GroupNum.GetInt16();
        set => m_GroupNum.Value = value;
    }

    public int CompanyID
    {
        get => m_CompanyID.GetInt32();
        set => m_CompanyID.Value = value;
    }

    public int Agreement
    {
        get => m_Agreement.GetInt32();
        set => m_Agreement.Value = value;
    }

    public int ContractCode
    {
        get => m_ContractCode.GetInt32();
        set => m_ContractCode.Value = value;
    }

    public int Source
    {
        get => m_Source.GetInt32();
        set => m_Source.Value = value;
    }

    public int SplIDSeparation
    {
        get => m_SplIDSeparation.GetInt32();
        set => m_SplIDSeparation.Value = value;
    }

    public DateTime PrintedIn
    {
        get => m_PrintedIn.GetDateTime();
        set => m_PrintedIn.Value = value;
    }

    public int ObjType
    {
        get => m_ObjType.GetInt32();
        set => m_ObjType.Value = value;
    }

    /// <summary>
    /// Same column as ObjType, seen as an SAP Business One object type. It is set independently of
    /// GetObjType, which derives a type from IntegrationSourceEnum instead.
    /// </summary>
    public SAPbobsCOM.BoObjectTypes ObjTypeEnum
    {
        get => (SAPbobsCOM.BoObjectTypes)m_ObjType.GetInt32();
        set => m_ObjType.Value = (int)value;
    }

    public int DocNum
    {
        get => m_DocNum.GetInt32();
        set => m_DocNum.Value = value;
    }

    public string NfRef
    {
        get => m_NfRef.GetString();
        set => m_NfRef.Value = value;
    }

    public bool Programed
    {
        get => m_Programed.GetBoolean();
        set => m_Programed.Value = value;
    }

    public string Header
    {
        get => m_Header.GetString();
        set => m_Header.Value = value;
    }

    public string Footer
    {
        get => m_Footer.GetString();
        set => m_Footer.Value = value;
    }

    public decimal DiscountTaxValue
    {
        get => m_DiscountTaxValue.GetDecimal();
        set => m_DiscountTaxValue.Value = value;
    }

    public decimal DiscountPrcCondPayment
    {
        get => m_DiscountPrcCondPayment.GetDecimal();
        set => m_DiscountPrcCondPayment.Value = value;
    }

    public int DocRef
    {
        get => m_DocRef.GetInt32();
        set => m_DocRef.Value = value;
    }

    public int StatusImportId
    {
        get => m_StatusImportId.GetInt32();
        set => m_StatusImportId.Value = value;
    }

    /// <summary>
    /// Enum view of StatusImportId. The IsImported, IsWaintingImportation and IsNotImported helpers
    /// and the before-save check all read through it.
    /// </summary>
    public ImportStatusEnum StatusImportEnum
    {
        get => (ImportStatusEnum)m_StatusImportId.GetInt32();
        set => m_StatusImportId.Value = (int)value;
    }

    public string FileName
    {
        get => m_FileName.GetString();
        set => m_FileName.Value = value;
    }

    public DateTime DateTimeStartImportation
    {
        get => m_DateTimeStartImportation.GetDateTime();
        set => m_DateTimeStartImportation.Value = value;
    }

    public DateTime DateTimeEndImportation
    {
        get => m_DateTimeEndImportation.GetDateTime();
        set => m_DateTimeEndImportation.Value = value;
    }

    /// <summary>
    /// Plain integer over its own column. It does not affect the Canceled check, which reads
    /// StatusIntegration.
    /// </summary>
    public int StatusIntegrationId
    {
        get => m_StatusIntegrationId.GetInt32();
        set => m_StatusIntegrationId.Value = value;
    }

    /// <summary>
    /// Enum view over m_StatusIntegration. It has no integer counterpart property, so the raw
    /// column value is only reachable through this cast.
    /// </summary>
    public StatusIntegrationEnum StatusIntegration
    {
        get => (StatusIntegrationEnum)m_StatusIntegration.GetInt32();
        set => m_StatusIntegration.Value = (int)value;
    }

    public string VersionLayout
    {
        get => m_VersionLayout.GetString();
        set => m_VersionLayout.Value = value;
    }

    public string CpfCnpjClient
    {
        get => m_CpfCnpjClient.GetString();
        set => m_CpfCnpjClient.Value = value;
    }

    public string EmailClient
    {
        get => m_EmailClient.GetString();
        set => m_EmailClient.Value = value;
    }

    public string CpfCnpjDistributor
    {
        get => m_CpfCnpjDistributor.GetString();
        set => m_CpfCnpjDistributor.Value = value;
    }

    public string SiglaIndustry
    {
        get => m_SiglaIndustry.GetString();
        set => m_SiglaIndustry.Value = value;
    }

    public string TypeOrder
    {
        get => m_TypeOrder.GetString();
        set => m_TypeOrder.Value = value;
    }

    public string RecalculationDiscount
    {
        get => m_RecalculationDiscount.GetString();
        set => m_RecalculationDiscount.Value = value;
    }

    public string IndicatedCpfOrCnpj
    {
        get => m_IndicatedCpfOrCnpj.GetString();
        set => m_IndicatedCpfOrCnpj.Value = value;
    }

    public string PointCommercial
    {
        get => m_PointCommercial.GetString();
        set => m_PointCommercial.Value = value;
    }

    public string CodeReanson
    {
        get => m_CodeReanson.GetString();
        set => m_CodeReanson.Value = value;
    }

    /// <summary>
    /// Stored in the column named by FieldsName.IsFinalized, whose text differs from the property
    /// name.
    /// </summary>
    public bool IsFinalized
    {
        get => m_IsFinalized.GetBoolean();
        set => m_IsFinalized.Value = value;
    }

    public int TermNegotiated
    {
        get => m_TermNegotiated.GetInt32();
        set => m_TermNegotiated.Value = value;
    }

    public int TypeSale
    {
        get => m_TypeSale.GetInt32();
        set => m_TypeSale.Value = value;
    }

    public decimal Margin
    {
        get => m_Margin.GetDecimal();
        set => m_Margin.Value = value;
    }

    public string Project
    {
        get => m_Project.GetString();
        set => m_Project.Value = value;
    }

    public int Classification
    {
        get => m_Classification.GetInt32();
        set => m_Classification.Value = value;
    }

    public ClassificationTypeEnum ClassificationTypeEnum
    {
        get => (ClassificationTypeEnum)m_Classification.GetInt32();
        set => m_Classification.Value = (int)value;
    }

    public string ContractOriginId
    {
        get { return m_ContractOriginId.GetString(); }
        set { m_ContractOriginId.Value = value; }
    }

    public string ProBonoRelationShip
    {
        get { return m_ProBonoRelationShip.GetString(); }
        set { m_ProBonoRelationShip.Value = value; }
    }

    public string ExpensesRefund
    {
        get { return m_ExpensesRefund.GetString(); }
        set { m_ExpensesRefund.Value = value; }
    }

    public string ObjectOfTheContract
    {
        get { return m_ObjectOfTheContract.GetString(); }
        set { m_ObjectOfTheContract.Value = value; }
    }

    public string Fine
    {
        get { return m_Fine.GetString(); }
        set { m_Fine.Value = value; }
    }

    public string AllowAdvance
    {
        get { return m_AllowAdvance.GetString(); }
        set { m_AllowAdvance.Value = value; }
    }

    public string Royalties
    {
        get { return m_Royalties.GetString(); }
        set { m_Royalties.Value = value; }
    }

    public string RoyaltiesDesc
    {
        get { return m_RoyaltiesDesc.GetString(); }
        set { m_RoyaltiesDesc.Value = value; }
    }

    public int DocRefTypeId
    {
        get { return m_DocRefTypeId.GetInt32(); }
        set { m_DocRefTypeId.Value = value; }
    }

    /// <summary>
    /// Enum view over DocRefTypeId, read by IsDocRefNone, IsDocRefContract and IsDocRefAdditive.
    /// </summary>
    public DocRefTypeEnum DocRefTypeEnum
    {
        get { return (DocRefTypeEnum)m_DocRefTypeId.GetInt32(); }
        set { m_DocRefTypeId.Value = (int)value; }
    }

    public int FilterDocRefTypeId
    {
        get { return m_FilterDocRefTypeId.GetInt32(); }
        set { m_FilterDocRefTypeId.Value = value; }
    }

    /// <summary>
    /// Enum view over FilterDocRefTypeId. GetBy compares that column with
    /// FilterDocRefTypeEnum.Contract.
    /// </summary>
    public FilterDocRefTypeEnum FilterDocRefTypeEnum
    {
        get { return (FilterDocRefTypeEnum)m_FilterDocRefTypeId.GetInt32(); }
        set { m_FilterDocRefTypeId.Value = (int)value; }
    }

    public string DocCur
    {
        get { return m_DocCur.GetString(); }
        set { m_DocCur.Value = value; }
    }

    public int ContractTypeId
    {
        get => m_ContractTypeId.GetInt32();
        set => m_ContractTypeId.Value = value;
    }

    /// <summary>
    /// Goes through ContractTypeId rather than the field, converting with To&lt;int&gt; on set and
    /// casting the int on get.
    /// </summary>
    public ContractTypeEnum ContractTypeEnum
    {
        get => (ContractTypeEnum)ContractTypeId;
        set => ContractTypeId = value.To<int>();
    }

    /// <summary>
    /// Reads and writes the OriginEntity column. The nested enum in the next property is the typed
    /// view of the same value.
    /// </summary>
    public int DocumentImportSource
    {
        get => m_OriginEntity.GetInt32();
        set => m_OriginEntity.Value = value;
    }

    public DocumentImportSource.DocumentImportSourceEnum DocumentImportSourceEnum
    {
        get => (DocumentImportSource.DocumentImportSourceEnum)DocumentImportSource;
        set => DocumentImportSource = value.To<int>();
    }

    public string ServiceId
    {
        get => m_ServiceId.GetString();
        set => m_ServiceId.Value = value;
    }

    public DateTime ReceiptDate
    {
        get => m_ReceiptDate.GetDateTime();
        set => m_ReceiptDate.Value = value;
    }

    public DateTime CreateDate
    {
        get => m_CreateDate.GetDateTime();
        set => m_CreateDate.Value = value;
    }

    public int ProductSaleReportType
    {
        get { return m_ProductSaleReportType.GetInt32(); }
        set { m_ProductSaleReportType.Value = value; }
    }

    /// <summary>
    /// Typed view over ProductSaleReportType, converting with a direct int cast both ways.
    /// </summary>
    public Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum ProductSaleReportTypeEnum
    {
        get => (Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum)ProductSaleReportType;
        set => ProductSaleReportType = (int)value;
    }
    #endregion

    #region Propriedades de Controle

    /// <summary>
    /// Plain auto-property with no TableAdapterField behind it, so the column mapping here does not
    /// include it.
    /// </summary>
    public bool Sel { get; set; }

    /// <summary>
    /// Backed by its own integer column, unlike Sel above.
    /// </summary>
    public int ArchiveId
    {
        get => m_ArchiveId.GetInt32();
        set => m_ArchiveId.Value = value;
    }

    #endregion

    /// <summary>
    /// Replaces all three child lists with rows fetched by this header's Id through fresh factory
    /// objects. Calling it before Id is set queries with the default Id. Any unsaved items in the
    /// current lists are dropped.
    /// </summary>
    public void FillLines()
    {
        Reasons = ContractOne.DI.Factory.DBContractOne.CreateObject<DocumentImportReason>().GetBy(Id);
        Lines = ContractOne.DI.Factory.DBContractOne.CreateObject<DocumentImportLine>().GetBy(Id);
        Representatives = ContractOne.DI.Factory.DBContractOne.CreateObject<DocumentImportRepresentative>().GetBy(Id);
    }

    #region Listas

    /// <summary>
    /// Validated by count and summed into DocTotal on save. SetStateRecordUpdate marks these items
    /// modified, but not Reasons or Representatives.
    /// </summary>
    public List<DocumentImportLine> Lines { get; set; }
    public List<DocumentImportReason> Reasons { get; set; }
    public List<DocumentImportRepresentative> Representatives { get; set; }

    /// <summary>
    /// The query is built over a new factory instance. The source, date and status conditions go
    /// into the main Where, while the status alternatives and the reference-type filter sit in
    /// their own where collections so that their OR terms stay grouped.
    /// </summary>
    public List<DocumentImport> GetBy(ImportStatusEnum[] statusList, IntegrationSourceEnum source, DateTime dateStart, DateTime dateEnd, Contracts.Billings.DateType dateType, bool isCreatorForMeasuremnt = false)
    {
        // A separate instance supplies the table definition and the FilterDocRefTypeId column used
        // further down, leaving this object's own values untouched.
        var self = DBContractOne.CreateObject<DocumentImport>();
        var tableQuery = new TableQuery(self);

        // Passing IntegrationSourceEnum.None means no filter on source.
        if (source != IntegrationSourceEnum.None)
            tableQuery.Where.Add(new QueryParam(m_IntegrationSource, (int)source));

        // The range applies only when both dates are valid. The start is cut to midnight and the
        // end is moved to 23:59:59 of its own day, so a start at 14:30 still takes in the whole
        // start day and the whole end day.
        if (Verify.IsValidDate(dateStart) && Verify.IsValidDate(dateEnd))
            tableQuery.Where.Add(dateType == Contracts.Billings.DateType.DocDate
                ? new QueryParam(m_DocDate, eCondition.Between, dateStart.Date, dateEnd.Date.AddHours(23).AddMinutes(59).AddSeconds(59))
                : new QueryParam(m_CreateDate, eCondition.Between, dateStart.Date, dateEnd.Date.AddHours(23).AddMinutes(59).AddSeconds(59)));

        // The statuses go into their own collection so that their OR relationships do not mix with
        // the AND conditions above.
        var statusWhereCollection = new WhereCollection();

        foreach (var status in statusList)
        {
            // None entries are skipped. An empty list, or one holding only None, adds an empty
            // group and so no status condition.
            if (status != ImportStatusEnum.None)
                statusWhereCollection.Add(new QueryParam(m_StatusImportId, (int)status));
        }

        // Every status condition is joined by OR, so a list of Imported and Error matches rows in
        // either status.
        statusWhereCollection.ForEach(c => c.Relationship = eRelationship.Or);

        tableQuery.Wheres.Add(statusWhereCollection);

        // For measurement creation only contract-filter rows are returned. Otherwise the grouped
        // condition keeps rows whose filter differs from Contract or is null, since a plain
        // inequality alone would not match null values.
        if (isCreatorForMeasuremnt)
            tableQuery.Where.Add(new QueryParam(self.Collumns[FieldsName.FilterDocRefTypeId], (int)FilterDocRefTypeEnum.Contract));
        else
            tableQuery.Wheres.Add(new WhereCollection
            {
                new QueryParam(self.Collumns[FieldsName.FilterDocRefTypeId], eCondition.Different, (int)FilterDocRefTypeEnum.Contract),
                new QueryParam(self.Collumns[FieldsName.FilterDocRefTypeId], eCondition.Null){ Relationship = eRelationship.Or }
            });

        // Runs the assembled query and returns the rows as a new list of DocumentImport objects.
        return FillCollection<DocumentImport>(tableQuery);
    }

    /// <summary>
    /// A smaller version of GetBy with no status or reference-type filter. The date range always
    /// uses DocDate, with the same midnight to 23:59:59 widening when both dates are valid.
    /// </summary>
    public List<DocumentImport> GetByReturnIntegration(IntegrationSourceEnum source, DateTime dateStart, DateTime dateEnd)
    {
        var self = DBContractOne.CreateObject<DocumentImport>();
        var tableQuery = new TableQuery(self);

        if (source != IntegrationSourceEnum.None)
            tableQuery.Where.Add(new QueryParam(m_IntegrationSource, (int)source));

        if (Verify.IsValidDate(dateStart) && Verify.IsValidDate(dateEnd))
            tableQuery.Where.Add(new QueryParam(m_DocDate, eCondition.Between, dateStart.Date, dateEnd.Date.AddHours(23).AddMinutes(59).AddSeconds(59)));

        return FillCollection<DocumentImport>(tableQuery);
    }

    #endregion

    #region Métodos

    /// <summary>
    /// Each predicate compares the enum view with one value. An undefined stored number matches
    /// none of them.
    /// </summary>
    public bool IsImportStatusNone() => StatusImportEnum == ImportStatusEnum.None;
    public bool IsImported() => StatusImportEnum == ImportStatusEnum.Imported;
    public bool IsWaintingImportation() => StatusImportEnum == ImportStatusEnum.WaintingImportation;
    /// <summary>
    /// Maps to ImportStatusEnum.Error, so a document still waiting for importation does not count
    /// as not imported.
    /// </summary>
    public bool IsNotImported() => StatusImportEnum == ImportStatusEnum.Error;

    public bool IsSourceWebHook() => IntegrationSourceEnum == IntegrationSourceEnum.WebHook;
    public bool IsSourceNone() => IntegrationSourceEnum == IntegrationSourceEnum.None;
    public bool IsSourceSalesQuotation() => IntegrationSourceEnum == IntegrationSourceEnum.SalesQuotation;
    public bool IsSourceSalesOrder() => IntegrationSourceEnum == IntegrationSourceEnum.SalesOrder;
    public bool IsSourcePurchaseOrder() => IntegrationSourceEnum == IntegrationSourceEnum.PurchaseOrder;
    public bool IsSourcePurchaseQuotation() => IntegrationSourceEnum == IntegrationSourceEnum.PurchaseQuotation;

    /// <summary>
    /// Sale means a quotation or an order on the sales side. WebHook and None sources are neither
    /// sale nor purchase.
    /// </summary>
    public bool IsDocumentSale() => IsSourceSalesQuotation() || IsSourceSalesOrder();
    public bool IsDocumentPurchase() => IsSourcePurchaseQuotation() || IsSourcePurchaseOrder();

    public bool IsDocRefNone() => DocRefTypeEnum == DocRefTypeEnum.None;
    public bool IsDocRefContract() => DocRefTypeEnum == DocRefTypeEnum.Contract;
    public bool IsDocRefAdditive() => DocRefTypeEnum == DocRefTypeEnum.Additive;

    public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;

    public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;

    /// <summary>
    /// Only an Unchanged record is promoted to Modified, and any other state returns at once. Its
    /// lines are then forced to Modified as well so that they are written with the header.
    /// </summary>
    public void SetStateRecordUpdate()
    {
        if (!Verify.IsEqualStateRecord(this, eState.Unchanged))
            return;

        StateRecord = eState.Modified;

        // Only Lines are marked. Reasons and Representatives keep whatever state they already had.
        Lines.ForEach(c => c.StateRecord = eState.Modified);
    }

    /// <summary>
    /// Maps the four document sources to eDocumentObjectType. Any other source, including WebHook
    /// and None, yields eDocumentObjectType.None.
    /// </summary>
    public eDocumentObjectType GetDocObjType()
    {
        switch (IntegrationSourceEnum)
        {
            case IntegrationSourceEnum.SalesQuotation:
                return eDocumentObjectType.Quotation;
            case IntegrationSourceEnum.PurchaseQuotation:
                return eDocumentObjectType.PurchaseQuotation;
            case IntegrationSourceEnum.PurchaseOrder:
                return eDocumentObjectType.PurchaseOrder;
            case IntegrationSourceEnum.SalesOrder:
                return eDocumentObjectType.Order;
            default:
                return eDocumentObjectType.None;
                
        }
    }
    
    /// <summary>
    /// Maps the same four sources to SAP Business One object types. The default differs from
    /// GetDocObjType: a WebHook or None source returns oQuotations rather than a "none" value.
    /// </summary>
    public SAPbobsCOM.BoObjectTypes GetObjType()
    {
        switch (IntegrationSourceEnum)
        {
            case IntegrationSourceEnum.SalesQuotation:
                return SAPbobsCOM.BoObjectTypes.oQuotations;
            case IntegrationSourceEnum.PurchaseQuotation:
                return SAPbobsCOM.BoObjectTypes.oPurchaseQuotations;
            case IntegrationSourceEnum.PurchaseOrder:
                return SAPbobsCOM.BoObjectTypes.oPurchaseOrders;
            case IntegrationSourceEnum.SalesOrder:
                return SAPbobsCOM.BoObjectTypes.oOrders;
            default:
                return SAPbobsCOM.BoObjectTypes.oQuotations;
        }
    }

    #endregion

    #region Campos de Usuário

    /// <summary>
    /// Dynamic bag holding one entry per header user field, keyed by the prefixed field name.
    /// Entries are added by AddUserFieldsToColumns and refreshed when a user-field column raises
    /// PropertyChanged.
    /// </summary>
    public ExpandoObject UserFieldItems { get; set; }

    /// <summary>
    /// The first read runs SetUserFields, which loads the contract header definitions and adds
    /// their columns. Later reads return the cached list.
    /// </summary>
    public List<UserFieldD> UserFields
    {
        get
        {
            if (_userFields == null)
                SetUserFields();

            return _userFields;
        }
        set => _userFields = value;
    }

    /// <summary>
    /// Loaded once, on first read, as the contract line-level definitions. No columns are added
    /// here for these fields.
    /// </summary>
    public List<UserFieldD> LinesUserFields
    {
        get
        {
            if (_linesUserFields == null)
                SetLinesUserFields();

            return _linesUserFields;
        }
        set => _linesUserFields = value;
    }

    /// <summary>
    /// Adding the columns before each select makes the user-field columns part of every query on
    /// this table.
    /// </summary>
    private void DocumentImport_OnBeforeSelect(object sender, TableAdapterEventArgs e)
    {
        AddUserFieldsToColumns();
    }

    /// <summary>
    /// Runs after rows are read, passing the loaded columns and the bag to the helper.
    /// </summary>
    private void DocumentImport_OnAfterSelect(object sender, TableAdapterEventArgs e)
    {
        FillUserFieldsByColumns();
    }

    /// <summary>
    /// Assigns through the property setter so that AddUserFieldsToColumns, which reads UserFields,
    /// sees the list just loaded instead of loading it again.
    /// </summary>
    private void SetUserFields()
    {
        UserFields = _userFieldHelper.GetUserFieldsDBy(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);
        AddUserFieldsToColumns();
    }

    /// <summary>
    /// Uses the same approval place as the header fields, but the Line type selects the line-level
    /// set.
    /// </summary>
    private void SetLinesUserFields()
    {
        LinesUserFields = _userFieldHelper.GetUserFieldsDBy(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
    }

    /// <summary>
    /// Handler attached to each user-field column. The column's current value is copied into the
    /// bag only when the changed property name matches a prefixed header user-field name.
    /// </summary>
    private void TableAdapterField_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
            ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
    }

    /// <summary>
    /// Checks the bag against the header definitions through the helper.
    /// </summary>
    private void ValidUserFields()
    {
        _userFieldHelper.ValidUserFields(UserFieldItems, UserFields);
    }

    /// <summary>
    /// For each header user field, seeds the bag entry with the definition's Value if it is
    /// missing, then creates the column if it does not exist yet. Calling it again adds neither
    /// duplicate columns nor extra handlers.
    /// </summary>
    public void AddUserFieldsToColumns()
    {
        foreach (var field in UserFields)
        {
            // Column names and bag keys both use the prefixed name, which lets the PropertyChanged
            // handler match a column to its bag entry.
            var fieldName = Prefix.UserFieldName(field.FieldName);

            // A key already in the bag keeps its current value, so values set before a select are
            // not reset to the definition default.
            if (UserFieldItems.All(c => c.Key != fieldName))
                ((IDictionary<string, object>)UserFieldItems).Add(fieldName, field.Value);

            // An existing column is skipped whole, including the handler subscription, which keeps
            // one handler per column.
            if (Collumns.Exists(c => c.Name == fieldName))
                continue;

            // The column takes its type and description from the definition, and its Size is then
            // replaced by the definition's EditSize.
            var column = new TableAdapterField(fieldName, field.FieldDescription, field.Type, 19, 6, this)
            {
                Size = field.EditSize
            };

            // The handler is attached only after the column is added, so it sees only value
            // changes made from here on.
            Collumns.Add(column);
            column.PropertyChanged += TableAdapterField_PropertyChanged;
        }
    }

    /// <summary>
    /// Called at the end of the before-save hook, passing the header definitions and the full
    /// column list to the helper.
    /// </summary>
    private void FillColumnsbyUserFields()
    {
        _userFieldHelper.FillColumnsbyUserFields(UserFields, Collumns);
    }

    /// <summary>
    /// Called after every select, with the definitions, the columns and the bag.
    /// </summary>
    private void FillUserFieldsByColumns()
    {
        _userFieldHelper.FillUserFieldsByColumns(UserFields, Collumns, UserFieldItems);
    }

    /// <summary>
    /// Checks the header bag first, then each line's own user fields, in list order. The
    /// constructor attaches it to no hook, so callers run it themselves.
    /// </summary>
    public void ValidUserFieldsOnBeforeUpdate()
    {
        ValidUserFields();

        foreach (var line in Lines)
            line.ValidUserFields();
    }

    #endregion

    #region Estrutura

    /// <summary>
    /// Table name built by Prefix.DefaultTableName from the base name, and passed to the base
    /// constructor.
    /// </summary>
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("DocumentImport");
    }

    /// <summary>
    /// Column names used when building each TableAdapterField and when looking up columns by name,
    /// as GetBy does for FilterDocRefTypeId. A changed string here points the field at a different
    /// column.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string StatusImportId = "StatusImportId";
        public static readonly string IntegrationSource = "IntegrationSource";
        public static readonly string DocEntry = "DocEntry";
        public static readonly string DocType = "DocType";
        public static readonly string CANCELED = "CANCELED";
        public static readonly string ContactCode = "ContactCode";
        public static readonly string DocDate = "DocDate";
        public static readonly string DocRefDate = "DocRefDate";
        public static readonly string DocTime = "DocTime";
        public static readonly string TaxDate = "TaxDate";
        public static readonly string DocDueDate = "DocDueDate";
        public static readonly string Reserve = "Reserve";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string BPDiscount = "BPDiscount";
        public static readonly string ShipToCode = "ShipToCode";
        public static readonly string PayToCode = "PayToCode";
        public static readonly string PayMethod = "PayMethod";
        public static readonly string Installmnt = "Installmnt";
        public static readonly string OwnerCode = "OwnerCode";
        public static readonly string SlpCode = "SlpCode";
        public static readonly string DocTotal = "DocTotal";
        public static readonly string Profitability = "Profitability";
        public static readonly string BeforeDiscount = "BeforeDiscount";
        public static readonly string DiscPrcnt = "DiscPrcnt";
        public static readonly string DiscSum = "DiscSum";
        public static readonly string TotalExpns = "TotalExpns";
        public static readonly string Rounding = "Rounding";
        public static readonly string Tax = "Tax";
        public static readonly string Carrier = "Carrier";
        public static readonly string Incoterms = "Incoterms";
        public static readonly string Comments = "Comments";
        public static readonly string GroupNum = "GroupNum";
        public static readonly string CompanyID = "CompanyID";
        public static readonly string Agreement = "Agreement";
        public static readonly string ContractCode = "ContractCode";
        public static readonly string Source = "Source";
        public static readonly string SplIDSeparation = "SplIDSeparation";
        public static readonly string PrintedIn = "PrintedIn";
        public static readonly string ObjType = "ObjType";
        public static readonly string DocNum = "DocNum";
        public static readonly string NfRef = "NfRef";
        public static readonly string Programed = "Programed";
        public static readonly string Header = "Header";
        public static readonly string Footer = "Footer";
        public static readonly string DiscountTaxValue = "DiscountTaxValue";
        public static readonly string DiscountPrcCondPayment = "DiscountPrcCondPayment";
        public static readonly string DocRef = "DocRef";
        public static readonly string FileName = "FileName";
        public static readonly string DateTimeStartImportation = "DateTimeStartImportation";
        public static readonly string DateTimeEndImportation = "DateTimeEndImportation";
        public static readonly string StatusIntegration = "StatusIntegration";
        public static readonly string StatusIntegrationId = "StatusIntegrationId";
        public static readonly string VersionLayout = "VersionLayout";
        public static readonly string CpfCnpjClient = "CpfCnpjClient";
        public static readonly string EmailClient = "EmailClient";
        public static readonly string CpfCnpjDistributor = "CpfCnpjDistributor";
        public static readonly string CodeReanson = "CodeReanson";
        /// <summary>
        /// The stored column name does not match the property name IsFinalized.
        /// </summary>
        public static readonly string IsFinalized = "Isfinalizado";
        public static readonly string SiglaIndustry = "SiglaIndustry";
        public static readonly string TermNegotiated = "TermNegotiated";
        public static readonly string TypeSale = "TypeSale";
        public static readonly string Margin = "Margin";
        public static readonly string TypeOrder = "TypeOrder";
        public static readonly string RecalculationDiscount = "RecalculationDiscount";
        public static readonly string IndicatedCpfOrCnpj = "IndicatedCpfOrCnpj";
        public static readonly string PointCommercial = "PointCommercial";
        public static readonly string ArchiveId = "ArchiveId";
        public static readonly string Project = "Project";
        public static readonly string Classification = "Classification";
        public static readonly string ContractOriginId = "ContractOriginId";
        public static readonly string ProBonoRelationShip = "ProBonoRelationShip";
        public static readonly string ExpensesRefund = "ExpensesRefund";
        public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
        public static readonly string Fine = "Fine";
        public static readonly string AllowAdvance = "AllowAdvance";
        public static readonly string Royalties = "Royalties";
        public static readonly string RoyaltiesDesc = "RoyaltiesDesc";
        public static readonly string DocRefTypeId = "DocRefTypeId";
        public static readonly string FilterDocRefTypeId = "FilterDocRefTypeId";
        public static readonly string DocCur = "DocCur";
        public static readonly string ContractTypeId = "ContractTypeId";
        public static readonly string OriginEntity = "OriginEntity";
        public static readonly string ServiceId = "ServiceId";
        public static readonly string ReceiptDate = "ReceiptDate";
        public static readonly string CreateDate = "CreateDate";
        public static readonly string ProductSaleReportType = "ProductSaleReportType";
    }

    /// <summary>
    /// Captions given to each field when it is created. Most are passed through i18n once, when
    /// this struct is first used.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Nº".i18n();
        public static readonly string StatusImportId = "Status Imp".i18n();
        public static readonly string IntegrationSource = "Origem Imp".i18n();
        public static readonly string DocRef = "Doc. Ref".i18n();
        public static readonly string DocRefDate = "Data doc ref".i18n();
        public static readonly string DocEntry = "Número Ent.".i18n();
        public static readonly string HandWritten = "Nº Manual".i18n();
        public static readonly string DocNum = "Número Doc.".i18n();
        public static readonly string StatusIntegration = "Status Int.".i18n();
        public static readonly string StatusIntegrationId = "Status Integração OL".i18n();
        public static readonly string DocType = "Tipo".i18n();
        public static readonly string CANCELED = "Cancelado".i18n();
        public static readonly string Printed = "Impresso".i18n();
        public static readonly string ObjType = "Tipo de Documento".i18n();
        public static readonly string ContactCode = "ContactCode".i18n();
        public static readonly string SlpIDSeparation = "Colaborador".i18n();
        public static readonly string MatchedSale = "Venda casada".i18n();
        public static readonly string PurchaseOrder = "Pedido compra".i18n();
        public static readonly string Source = "Fonte".i18n();
        public static readonly string SplIDSeparation = "Separador".i18n();
        public static readonly string PayMethod = "Pagamento".i18n();
        public static readonly string DocDate = "Data do Documento".i18n();
        public static readonly string DocTime = "Hora do Documento".i18n();
        public static readonly string TaxDate = "Data do Lançamento".i18n();
        public static readonly string DocDueDate = "Data de Vencimento".i18n();
        public static readonly string Confirmed = "Confirmado".i18n();
        public static readonly string CancelDate = "Data de Cancelamento".i18n();
        public static readonly string Reserve = "Reserva".i18n();
        public static readonly string CardCode = "Código".i18n();
        public static readonly string CardName = "Nome do Cliente".i18n();
        public static readonly string ListNum = "Lista de Preço".i18n();
        public static readonly string BPDiscount = "Desconto Padrão".i18n();
        public static readonly string ShipToCode = "Destinatário".i18n();
        public static readonly string PayToCode = "Cobrança".i18n();
        public static readonly string NumAtCard = "Numero do Cliente".i18n();
        public static readonly string SlpCode = "Vendedor".i18n();
        public static readonly string OwnerCode = "Titular".i18n();
        public static readonly string Indicator = "Indicador".i18n();
        public static readonly string GroupNum = "Condições de Pgto".i18n();
        public static readonly string PeyMethod = "Forma de Pagamento".i18n();
        public static readonly string AgentCode = "Representante".i18n();
        public static readonly string Installmnt = "Installmnt".i18n();
        public static readonly string Header = "Comentários Iniciais".i18n();
        public static readonly string Footer = "Obs. de Nota Fiscal".i18n();
        public static readonly string SeqCode = "Número de NF".i18n();
        public static readonly string Serial = "Serial do Documento".i18n();
        public static readonly string SeriesStr = "Serie".i18n();
        public static readonly string SubStr = "Sub Serie".i18n();
        public static readonly string Model = "Modelo".i18n();
        public static readonly string Comments = "Observações".i18n();
        public static readonly string TotalExpns = "Despesas Adicionais".i18n();
        public static readonly string DiscPrcnt = "% Desconto".i18n();
        public static readonly string DiscSum = "Total do Desconto".i18n();
        public static readonly string Rounding = "Arredondamento".i18n();
        public static readonly string PaidToDate = "Pago até a data".i18n();
        public static readonly string DocTotal = "Total do Documento".i18n();
        public static readonly string Tax = "Total de Imposto".i18n();
        public static readonly string Incoterms = "Frete".i18n();
        public static readonly string Carrier = "Transportadora".i18n();
        public static readonly string UserCreate = "Usuário".i18n();
        public static readonly string BeforeDiscount = "Total Antes do Desconto".i18n();
        public static readonly string Profitability = "Lucratividade".i18n();
        public static readonly string CompanyID = "Empresa".i18n();
        public static readonly string OrcId = "Orçamento".i18n();
        public static readonly string Programed = "Programado".i18n();
        public static readonly string TaxID0 = "CNPJ".i18n();
        public static readonly string TaxID1 = "IE".i18n();
        public static readonly string TaxID4 = "CPF".i18n();
        public static readonly string NfRef = "Ref. NF".i18n();
        public static readonly string MedicCode = "Médico".i18n();
        public static readonly string Agreement = "Convênio".i18n();
        public static readonly string ContractCode = "Contrato".i18n();
        public static readonly string PrintedIn = "Impresso em".i18n();
        public static readonly string Volume = "Volume".i18n();
        public static readonly string Weight = "Peso".i18n();
        public static readonly string Height1 = "Altura".i18n();
        public static readonly string DiscountTaxValue = "Desc. Ab. Imposto".i18n();
        public static readonly string DiscountPrcCondPayment = "% Desc. Cond. Pagto".i18n();
        public static readonly string FileName = "Arquivo".i18n();
        public static readonly string DateTimeStartImportation = "Início Imp".i18n();
        public static readonly string DateTimeEndImportation = "Fim Imp".i18n();
        public static readonly string VersionLayout = "Versão do Layout".i18n();
        public static readonly string CpfCnpjClient = "Cpf Cnpj Cliente".i18n();
        public static readonly string EmailClient = "Email Cliente".i18n();
        public static readonly string CpfCnpjDistributor = "Cpf Cnpj Distribuidor".i18n();
        public static readonly string CodeReanson = "Cód. Motivo".i18n();
        public static readonly string IsFinalized = "Pedido Finalizado".i18n();
        public static readonly string SiglaIndustry = "Sigla da Indústria".i18n();
        public static readonly string TermNegotiated = "Prazo Negociado".i18n();
        public static readonly string TypeSale = "Tipo de Venda".i18n();
        public static readonly string Margin = "Margem".i18n();
        public static readonly string TypeOrder = "Tipo do Pedido".i18n();
        public static readonly string RecalculationDiscount = "Recálculo Desconto".i18n();
        public static readonly string IndicatedCpfOrCnpj = "Indicado de Cpf ou Cnpj".i18n();
        public static readonly string PointCommercial = "Apontador Comercial".i18n();
        public static readonly string ArchiveId = "Id do arquivo".i18n();
        public static readonly string Project = "Projeto".i18n();
        public static readonly string Classification = "Classificação".i18n();
        public static readonly string ContractOriginId = "Nº de Origem do Contrato".i18n();
        public static readonly string ProBonoRelationShip = "Relação Pro Bono".i18n();
        public static readonly string ExpensesRefund = "Permitir Reembolso de Despesas".i18n();
        public static readonly string ObjectOfTheContract = "Objeto do contrato".i18n();
        public static readonly string Fine = "Multa".i18n();
        public static readonly string AllowAdvance = "Permitir Adiantamento".i18n();
        public static readonly string Royalties = "Royalties".i18n();
        public static readonly string RoyaltiesDesc = "Royalties Descrição".i18n();
        public static readonly string DocRefTypeId = "Tipo de documento de referência".i18n();
        /// <summary>
        /// This caption and some others below are assigned as written, with no i18n call.
        /// </summary>
        public static readonly string FilterDocRefTypeId = "Tipo de documento de referência para filtro";
        public static readonly string DocCur = "Moeda".i18n();
        public static readonly string ContractTypeId = "Tipo de contrato";
        public static readonly string OriginEntity = "Origem";
        public static readonly string ServiceId = "ServiceId";
        public static readonly string ReceiptDate = "Data de recebimento";
        public static readonly string CreateDate = "Data de Cadastro".i18n();
        public static readonly string ProductSaleReportType = "Informativo de Venda Padrão".i18n();
    }

    #endregion
}
