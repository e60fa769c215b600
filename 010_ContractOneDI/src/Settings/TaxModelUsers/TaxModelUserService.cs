/*
 * Works with TaxModelUser records. It finds the record for a company and usage, requires that such
 * a record exists for Brazilian companies, lists the other companies, and copies one record to a
 * set of companies. The copy raises start and end progress events. A copy that fails for one
 * company is recorded as a notification and does not stop the loop. Callers read the notifications
 * through NotificationsCtx and HasCtxNotifications.
 */
using Obberel.DI;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;
using System.Linq;
using Obberel.Framework;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using System;

namespace ContractOne.DI.Settings.TaxModelUsers;

public class TaxModelUserService : NotificationContext, ITaxModelUserService
{
    public event OnProcessDocumentsHandle OnProcessDoc;
    public event OnProcessDocumentsHandle OnStartProcessDoc;
    public event OnProcessDocumentsHandle OnEndProcessDoc;

    public IReadOnlyCollection<Notification> NotificationsCtx => base.Notifications;

    public bool HasCtxNotifications => base.HasNotifications;

    /// <summary>
    /// Returns the first record that matches both the company and the usage. When there is none, it
    /// returns a new object from CreateObject instead of null. AsserUsageIsNotEmpty then sees its
    /// Id as 0.
    /// </summary>
    public TaxModelUser GetTaxModelByUsege(int companySouceId, int usageId)
    {
        var taxModelUsers = DBContractOne.GetAll<TaxModelUser>(
            new("CompanyId", companySouceId),
            new("SapUseId", usageId)
        );

        if (!taxModelUsers.Any())
            return DBContractOne.CreateObject<TaxModelUser>();

        return taxModelUsers.First();
    }

    public void AsserUsageIsNotEmpty(TaxModelUser modelByUsage, int companyId)
    {
        // The int Id is converted to decimal for the comparison, so the condition is true when Id
        // is 0. The exception is raised only for a Brazilian company, and its message names the
        // company loaded by companyId.
        if (decimal.Zero.Equals(modelByUsage.Id) && Verify.IsBrCompany())
        {
            var companySource = DBContractOne.GetByKey<CompanySource>(companyId);

            throw new Exception(LanguageExtension.i18n(
 "O modelo por utilização para a empresa {0} não foi definido, " +
 "para resolver esse problema acesse: [C+ - Adm de contratos/" +
 "Configuração/Numeração Doc. Marketing/Modelo Por Utilização Saída].",
 companySource.CompanyName));
        }
    }

    /// <summary>
    /// Returns every CompanySource except the one whose Id is given, as copy targets.
    /// </summary>
    public List<CompanySource> GetCompaniesCopyByTaxModelUser(int CompanySourceId)
    {
        var companySource = DBContractOne.CreateObject<CompanySource>();

        var tableQuery = new TableQuery(companySource, true, "T0");
        tableQuery.Where.Add(new
            (companySource.Collumns[CompanySource.FieldsName.Id], eCondition.NotEqual, CompanySourceId));

        var collection = companySource.FillCollection<CompanySource>(tableQuery);
        return collection;
    }

    /// <summary>
    /// Clearing first makes the notifications describe only this run. A null entry ends the method
    /// at once, so later companies are not copied and the end event is not raised.
    /// </summary>
    public void CopyTaxModelUser(TaxModelUser taxModelUser, List<CompanySource> companies)
    {
        ClearNotifications();
        SetOnStartProcessDoc(LanguageExtension.i18n("Copiando modelo..."));

        foreach (var companySource in companies)
        {
            try
            {
                if (Verify.IsNull(companySource))
                    return;

                AddCopyApprovalPattern(taxModelUser, companySource);
            }
            catch (Exception ex)
            {
                // The error for this company is stored under a key built from its Id, and the loop
                // goes on with the next company.
                base.AddNotification(LanguageExtension.i18n("Company{0}",
                    companySource.Id), ex.Message + "\n");
            }
        }
        SetOnEndProcessDoc();
    }

    /// <summary>
    /// The source record is reloaded by its key before its values are copied. The new record is
    /// saved with Add, so OnBeforeAdd validates it. If the target company already uses the same
    /// SapUseId, the save throws, and CopyTaxModelUser records the error.
    /// </summary>
    private void AddCopyApprovalPattern(TaxModelUser taxModelUser, CompanySource companySource)
    {
        taxModelUser.GetByKey();
        var newModelUser = DBContractOne.CreateObject<TaxModelUser>();

        newModelUser.StateRecord = Obberel.DI.eState.Active;
        newModelUser.CompanyId = companySource.Id;
        newModelUser.SapUseId = taxModelUser.SapUseId;
        newModelUser.SeqCode = taxModelUser.SeqCode;
        newModelUser.SapUseDesc = taxModelUser.SapUseDesc;
        newModelUser.SeqDesc = taxModelUser.SeqDesc;
        newModelUser.Add();
    }

    /// <summary>
    /// The start event reports progress 0, and the end event below reports 100. Each event is
    /// raised only if it has subscribers.
    /// </summary>
    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
    }

    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
    }

    public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
    {
        // textOnStatusBar is passed on. The description is always empty here.
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
    }
}
