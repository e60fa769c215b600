/*
 * Manages approval templates and approval log records in the company database through two
 * channels: the DI API ApprovalTemplatesService, which is created on first use and cached, and raw
 * SQL run through Recordset objects or SqlExecuteScalar against OWTM, OWDD and WDD1. Activation
 * and deactivation work in pairs. ActiveApprovalTemplates records the templates it switches on in
 * ApprovalTemplatesList, and DisableApprovalTemplates later reads that list to switch them off.
 * Service, purchase-invoice and contract types skip the list and go through ActiveDirect and
 * DesactiveDirect, which update OWTM directly. InsertLogWebApproval copies the current OWDD and
 * WDD1 rows for one approval into the IV_C1 log tables and stamps the acting user's status. Every
 * recordset created here is released in a finally block.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Users;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using SAPbobsCOM;
using BoYesNoEnum = SAPbobsCOM.BoYesNoEnum;
using ServiceTypes = SAPbobsCOM.ServiceTypes;
using System;
using System.Collections.Generic;

namespace ContractOne.Infra.Approvals;

public class ApprovalRepository(
    IConnectionControl connectionControl,
    SboCompany sboCompany,
    IUserRepository userRepository
) : BaseRepository<object>(connectionControl), IApprovalSboRepository
{
    /// <summary>
    /// Stays null until GetNewApprovalTemplatesService first runs, and is then reused for the life
    /// of the repository instance.
    /// </summary>
    private ApprovalTemplatesService ApprovalTemplatesService { get; set; }
    private SboCompany _sboCompany = sboCompany;
    private IUserRepository _userRepository = userRepository;
    /// <summary>
    /// Holds only the templates that ActiveApprovalTemplates itself switched on, so
    /// DisableApprovalTemplates can turn off exactly those.
    /// </summary>
    private List<ApprovalTemplate> ApprovalTemplatesList { get; set; } = [];

    /// <summary>
    /// The early return makes creation happen once. Because the cast uses `as`, the property stays
    /// null if the business service is of another type, which is why callers reach it through `?.`.
    /// </summary>
    private void GetNewApprovalTemplatesService(SboCompany sboCompany)
    {
        if (ApprovalTemplatesService is not null)
        {
            return;
        }

        var companyService = sboCompany.Company.GetCompanyService();
        ApprovalTemplatesService = companyService.GetBusinessService(
            ServiceTypes.ApprovalTemplatesService
        ) as ApprovalTemplatesService;
    }

    /// <summary>
    /// Returns true only when the last nonzero id handled on the direct path was switched on by
    /// ActiveDirect, because each loop pass overwrites the flag. For example, with ids [5, 7] where
    /// 5 is inactive and 7 is already active, the result is false. For other types the result is
    /// always false.
    /// </summary>
    public bool ActiveApprovalTemplates(
        PurchaseObjectTypeEnum purchaseObjType,
        List<int> modelsId
    )
    {
        var activeModelApproval = false;
        Execute(db =>
        {
            GetNewApprovalTemplatesService(_sboCompany);

            foreach (var item in modelsId)
            {
                // Zero ids are skipped, so an empty or all-zero list changes nothing and returns
                // false.
                if (0.Equals(item))
                {
                    continue;
                }
                // These three types bypass the DI API and set OWTM.Active through SQL instead.
                // They are never added to ApprovalTemplatesList.
                if (
                    purchaseObjType.Equals(PurchaseObjectTypeEnum.Service)
                    || purchaseObjType.Equals(PurchaseObjectTypeEnum.PurchaseInvoice)
                    || purchaseObjType.Equals(PurchaseObjectTypeEnum.Contract)
                )
                {
                    activeModelApproval = ActiveDirect(item);
                    continue;
                }

                // If the service is missing or the params interface cannot be cast, the id is
                // skipped without any error.
                if (
                    ApprovalTemplatesService?.GetDataInterface(
                        ApprovalTemplatesServiceDataInterfaces.atsdiApprovalTemplatesParams
                    )
                    is not ApprovalTemplateParams approvalTemplatesParams
                )
                {
                    continue;
                }

                approvalTemplatesParams.Code = item;
                var template = ApprovalTemplatesService.GetApprovalTemplate(
                    approvalTemplatesParams
                );
                // An already-active template is left untouched and not recorded, so a later
                // disable will not switch off templates this call did not enable.
                if (template.IsActive == BoYesNoEnum.tYES)
                {
                    continue;
                }

                template.IsActive = BoYesNoEnum.tYES;
                ApprovalTemplatesService.UpdateApprovalTemplate(template);
                ApprovalTemplatesList.Add(template);
            }
        });

        return activeModelApproval;
    }

    /// <summary>
    /// Runs the same DI API activation as ActiveApprovalTemplates but with no direct-SQL branch and
    /// no Execute wrapper. It returns the activated templates to the caller instead of storing
    /// them. Pass that list to DisableApprovalTemplatesByDiApi to undo the changes.
    /// </summary>
    public List<ApprovalTemplate> ActiveApprovalTemplatesByDiApi(List<int> modelsId)
    {
        List<ApprovalTemplate> approvalTemplates = [];

        GetNewApprovalTemplatesService(_sboCompany);

        foreach (int item in modelsId)
        {
            if (0.Equals(item))
            {
                continue;
            }

            if (
                ApprovalTemplatesService?.GetDataInterface(
                    ApprovalTemplatesServiceDataInterfaces.atsdiApprovalTemplatesParams
                )
                is not ApprovalTemplateParams approvalTemplatesParams
            )
            {
                continue;
            }

            approvalTemplatesParams.Code = item;
            ApprovalTemplate template = ApprovalTemplatesService.GetApprovalTemplate(
                approvalTemplatesParams
            );
            if (template.IsActive == BoYesNoEnum.tYES)
            {
                continue;
            }

            template.IsActive = BoYesNoEnum.tYES;
            ApprovalTemplatesService.UpdateApprovalTemplate(template);

            approvalTemplates.Add(template);
        }

        return approvalTemplates;
    }

    public void DisableApprovalTemplatesByDiApi(List<ApprovalTemplate> approvalTemplates)
    {
        GetNewApprovalTemplatesService(_sboCompany);

        foreach (ApprovalTemplate approvalTemplate in approvalTemplates)
        {
            // Templates that are already inactive are not sent back to the service.
            if (approvalTemplate.IsActive == BoYesNoEnum.tNO)
            {
                continue;
            }

            approvalTemplate.IsActive = BoYesNoEnum.tNO;
            ApprovalTemplatesService.UpdateApprovalTemplate(approvalTemplate);
        }
    }

    /// <summary>
    /// For the direct types, every id passed in is set inactive by SQL, whatever its earlier state.
    /// For other types modelsId is ignored, and the templates recorded in ApprovalTemplatesList are
    /// switched off instead.
    /// </summary>
    public void DisableApprovalTemplates(
        PurchaseObjectTypeEnum purchaseObjType,
        List<int> modelsId
    )
    {
        Execute(db =>
        {
            if (
                purchaseObjType == PurchaseObjectTypeEnum.Service
                || purchaseObjType == PurchaseObjectTypeEnum.PurchaseInvoice
                || purchaseObjType == PurchaseObjectTypeEnum.Contract
            )
            {
                foreach (var item in modelsId)
                {
                    DesactiveDirect(item);
                }
                // The return only leaves the lambda, which ends the work for the direct types.
                return;
            }

            foreach (var item in ApprovalTemplatesList)
            {
                item.IsActive = BoYesNoEnum.tNO;
                ApprovalTemplatesService.UpdateApprovalTemplate(item);
            }
        });
    }

    /// <summary>
    /// Reads OWTM.Active for one template. Any value other than "Y", including a missing row,
    /// counts as inactive.
    /// </summary>
    public bool IsActiveDirect(int wtmCode)
    {
        var sbo = $@"SELECT T0.[Active] FROM [OWTM] T0 
                        WHERE T0.[WtmCode] = {wtmCode}".ToSQLAnsi();

        var isActive = _sboCompany.Company.SqlExecuteScalar<string>(sbo);

        return isActive == "Y";
    }

    /// <summary>
    /// Returns false when the template is already active and true after issuing the update. It
    /// still returns true when no row matched, for example for a code that does not exist in OWTM.
    /// </summary>
    public bool ActiveDirect(int wtmCode)
    {
        if (IsActiveDirect(wtmCode))
        {
            return false;
        }

        Execute(db =>
        {
            var sbo = $@"UPDATE T0 SET T0.[Active] = 'Y' 
                         FROM [OWTM] T0

                         WHERE T0.[WtmCode] = {wtmCode} AND T0.[Active] = 'N'".ToSQLAnsi();

            // Failing to create a recordset throws here, unlike the methods below, which cast with
            // `as`.
            if (_sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset)
                is not Recordset recordSet)
            {
                throw new Exception(MessageService.Message(MessageSystem.recordSetisNull));
            }

            try
            {
                recordSet.DoQuery(sbo);
            }
            finally
            {
                recordSet.ReleaseCom();
            }
        });

        return true;
    }

    /// <summary>
    /// Works like ActiveDirect but without the pre-check and without a return value. The Active =
    /// 'Y' filter means a repeated call updates no rows.
    /// </summary>
    public void DesactiveDirect(int wtmCode)
    {
        Execute(db =>
        {
            var sbo = $@"UPDATE T0 SET T0.[Active] = 'N' FROM [OWTM] T0 WHERE T0.[WtmCode] = {wtmCode} AND T0.[Active] = 'Y'".ToSQLAnsi();

            var recordSet = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            try
            {
                recordSet.DoQuery(sbo);
            }
            finally
            {
                recordSet.ReleaseCom();
            }
        });
    }

    /// <summary>
    /// Writes the value 2 into U_ApprovalBy on the header row of whichever table GetTable picks for
    /// this object type and draft key.
    /// </summary>
    public void UpdateDocumentApprovalByEnum(int docEntry, int objType, int draftKey)
    {
            var sbo = $@"UPDATE T0 SET T0.[U_ApprovalBy] = {2} 
                         FROM [{GetTable(objType, draftKey)}] T0 
                         WHERE T0.[DocEntry] = {docEntry} ".ToSQLAnsi();

            var recordSet = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
            try
            {
                recordSet.DoQuery(sbo);
            }
            finally
            {
                recordSet.ReleaseCom();
            }
    }

    /// <summary>
    /// Only purchase requests and purchase orders with draftKey 0 get their own header table. Any
    /// other object type, or any nonzero draftKey, falls through to ODRF. For example, a purchase
    /// order with draftKey 15 maps to ODRF.
    /// </summary>
    private static string GetTable(int objType, int draftKey)
    {
        if (objType == (int)ObjectType.oPurchaseRequest && draftKey == 0)
        {
            return "OPRQ";
        }

        if (objType == (int)ObjectType.oPurchaseOrders && draftKey == 0)
        {
            return "OPOR";
        }

        return "ODRF";
    }

    /// <summary>
    /// Deletes any existing rows for document.WddCode from both log tables, then copies in the
    /// current OWDD header and WDD1 authorizer rows. Finally it sets the status and date on the
    /// acting user's authorizer row for document.StepCode. Deleting first means repeated calls for
    /// the same WddCode replace the copied rows instead of duplicating them.
    /// </summary>
    public void InsertLogWebApproval(
        global::ContractOne.Domain.Sbo.Documents.Document? document,
        string? userCode,
        string password,
        string status
    )
    {
        var sql = $@"DELETE FROM [IV_C1_DocConfirmation]
                            WHERE [WddCode] = {document.WddCode} ".ToSQLAnsi();

        var recordSetWeb = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordSetWeb.DoQuery(sql);
        }
        finally
        {
            recordSetWeb.ReleaseCom();
        }

        var delWDD1 = $@"DELETE FROM [IV_C1_DocConfirmationAuthorizer]
                            WHERE [WddCode] = {document.WddCode} ".ToSQLAnsi();

        var recordSetWDD1Del = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordSetWDD1Del.DoQuery(delWDD1);
        }
        finally
        {
            recordSetWDD1Del.ReleaseCom();
        }


        // The INSERT column list and the SELECT column list match by position, so any column added
        // to one must be added to the other in the same place.
        var sqlInsertOWDD = $@"INSERT INTO [IV_C1_DocConfirmation]
                                   ([WddCode]
                                   ,[WtmCode]
                                   ,[OwnerID]
                                   ,[DocEntry]
                                   ,[ObjType]
                                   ,[DocDate]
                                   ,[CurrStep]
                                   ,[Status]
                                   ,[Remarks]
                                   ,[UserSign]
                                   ,[CreateDate]
                                   ,[CreateTime]
                                   ,[IsDraft]
                                   ,[MaxReqr]
                                   ,[MaxRejReqr]
                                   ,[SrcDocEnt]
                                   ,[DraftType]
                                   ,[DraftEntry]
                                   ,[BFType]
                                   ,[ProcessID]
                                   ,[ProcesStat]
                                   ,[StpUpdated])
                             SELECT [WddCode]
                              ,[WtmCode]
                              ,[OwnerID]
                              ,[DocEntry]
                              ,[ObjType]
                              ,[DocDate]
                              ,[CurrStep]
                              ,[Status]
                              ,[Remarks]
                              ,[UserSign]
                              ,[CreateDate]
                              ,[CreateTime]
                              ,[IsDraft]
                              ,[MaxReqr]
                              ,[MaxRejReqr]
                              ,[SrcDocEnt]
                              ,[DraftType]
                              ,[DraftEntry]
                              ,[BFType]
                              ,[ProcessID]
                              ,[ProcesStat]
                              ,[StpUpdated]
                          FROM [OWDD]
                            WHERE [WddCode] = {document.WddCode} ".ToSQLAnsi();

        var recordSetWithEntry = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordSetWithEntry.DoQuery(sqlInsertOWDD);
        }
        finally
        {
            recordSetWithEntry.ReleaseCom();
        }


            // Reuses the variable for the authorizer-row copy from WDD1. It must run after the
            // deletes above so the copied rows are not duplicated.
            sqlInsertOWDD = $@"
                        INSERT INTO [IV_C1_DocConfirmationAuthorizer]
                                   ([WddCode]
                                   ,[StepCode]
                                   ,[UserID]
                                   ,[Status]
                                   ,[Remarks]
                                   ,[UserSign]
                                   ,[CreateDate]
                                   ,[CreateTime]
                                   ,[UpdateDate]
                                   ,[UpdateTime]
                                   ,[SortId]
                                   ,[AuthUpdDat]
                                   ,[AuthUpdTim]
                                   ,[Substt])
                        SELECT [WddCode]
                              ,[StepCode]
                              ,[UserID]
                              ,[Status]
                              ,[Remarks]
                              ,[UserSign]
                              ,[CreateDate]
                              ,[CreateTime]
                              ,[UpdateDate]
                              ,[UpdateTime]
                              ,[SortId]
                              ,[AuthUpdDat]
                              ,[AuthUpdTim]
                              ,[Substt]
                          FROM [WDD1]
	                        WHERE [WddCode] = {document.WddCode} ".ToSQLAnsi();
        var recordSetWW = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordSetWW.DoQuery(sqlInsertOWDD);
        }
        finally
        {
            recordSetWW.ReleaseCom();
        }

                // The user is looked up only to get USERID, which picks the one authorizer row to
                // update.
                User user = _userRepository.GetByCode(userCode);

                // Single quotes in status are doubled so the value stays inside the literal. A
                // null status becomes the empty literal ''.
                string sqlUpdate = $@"UPDATE [IV_C1_DocConfirmationAuthorizer] set [Status] = '{status?.Replace("'", "''")}', [UpdateDate] = {GetFormatDate(DateTime.Now.Date)}
                            WHERE [WddCode] = {document.WddCode} and [StepCode] = {document.StepCode} and [UserID] = {user.USERID}".ToSQLAnsi();

        var recordSetWithUpdate = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordSetWithUpdate.DoQuery(sqlUpdate);
        }
        finally
        {
            recordSetWithUpdate.ReleaseCom();
        }
    }

    /// <summary>
    /// On HANA, returns a TO_TIMESTAMP call built from unpadded year, month and day, which the
    /// 'YYYY-MM-DD' format then parses. Otherwise it returns a quoted yyyy-MM-dd string. The time
    /// of day is dropped in both cases.
    /// </summary>
    private static string GetFormatDate(DateTime dateTime)
    {
        if (Runtime.IsHana)
        {
            var year = dateTime.Year;
            var month = dateTime.Month;
            var day = dateTime.Day;
            return $" TO_TIMESTAMP('{year}-{month}-{day}', 'YYYY-MM-DD') ";
        }
        return "'" + dateTime.Date.ToString("yyyy-MM-dd") + "'";
    }

    /// <summary>
    /// Sets Status and writes document.DocNum into the DocEntry column of the log header for
    /// WddCode.
    /// </summary>
    public void UpdateDocConfirmationIsAutorizedApproval(
        global::ContractOne.Domain.Sbo.Documents.Document document,
        string userCode,
        string password,
        string status
    )
    {
        var recordSetWithEntry = _sboCompany.Company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;

        string sqlUpdating = $@"UPDATE [IV_C1_DocConfirmation] set [Status] = '{status?.Replace("'", "''")}', [DocEntry] = {document.DocNum}
                            WHERE [WddCode] = {document.WddCode} ".ToSQLAnsi();
        try
        {
            recordSetWithEntry.DoQuery(sqlUpdating);
        }
        finally
        {
            recordSetWithEntry.ReleaseCom();
        }
    }

    /// <summary>
    /// Returns the template code for one approval request. It returns 0 when the recordset cannot
    /// be created or no OWDD row matches. Complete sits in finally, so it runs on every exit path,
    /// including the rethrow.
    /// </summary>
    public int GetWtdCodeOWDD(int wddCode)
    {
        using (var transaction = connectionControl.StartTrans())
        {
            try
            {
                string query = $@"SELECT [WtmCode] FROM [OWDD] WHERE [WddCode] = {wddCode}".ToSQLAnsi();

                if (_sboCompany.GetBusinessObject(ObjectType.oRecordset) is not Recordset recordSet)
                {
                    return 0;
                }
                try
                {
                    recordSet.DoQuery(query);
                    if (recordSet.RecordCount == 0)
                    {
                        return 0;
                    }

                    // Takes the first column of the first row and converts it with To<int>.
                    return recordSet.Fields.Item(0).Value.To<int>();
                }
                finally
                {
                    recordSet.ReleaseCom();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                transaction.Complete();
            }
        }
    }

    /// <summary>
    /// Defines no mappings, because the queries here go through the company's recordsets and not
    /// through mapped entities.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder) { }
}
