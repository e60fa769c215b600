/*
 * Provides the service around purchase tax models by usage. It fetches the model for a company and
 * usage, falling back to an empty object that callers then check with AsserUsageIsNotEmpty. It
 * also lists the other companies, copies a model to each of them, and fills the usage and sequence
 * names. While copying, it reports progress through the start and end events, which carry 0 and
 * 100 as the percent. Per-company failures are collected as notifications, exposed through
 * NotificationsCtx and HasCtxNotifications, and do not stop the loop.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Settings.Services;
using Obberel.DI;
using Obberel.DI.B1.Users;

using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Settings.TaxModelUsers
{
    public class PurchaseTaxModelUserService : NotificationContext, IPurchaseTaxModelUserService
    {
        /// <summary>
        /// These events are raised only through the SetOn... methods below; when there is no
        /// subscriber, the null-conditional invoke does nothing.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        private readonly IPurchaseTaxModelUserRepository _purchaseTaxModelUserRepository;
        private readonly ICompanySourceService _companySourceService;
        private readonly ITableAdapterHelper _adapterHelper;
        private readonly IUsageRepository _usageRepository;
        private readonly IDBContractOneRepository _dBContractOneRepository;
        private readonly INotaFiscalSequenceRepository _notaFiscalSequenceRepository;

        public PurchaseTaxModelUserService(
            IPurchaseTaxModelUserRepository purchaseTaxModelUserRepository,
            ICompanySourceService companySourceService,
            ITableAdapterHelper adapterHelper,
            IUsageRepository usageRepository,
            IDBContractOneRepository dBContractOneRepository,
            INotaFiscalSequenceRepository notaFiscalSequenceRepository)
        {
            _purchaseTaxModelUserRepository = purchaseTaxModelUserRepository;
            _companySourceService = companySourceService;
            _adapterHelper = adapterHelper;
            _usageRepository = usageRepository;
            _dBContractOneRepository = dBContractOneRepository;
            _notaFiscalSequenceRepository = notaFiscalSequenceRepository;
        }

        /// <summary>
        /// These re-expose the inherited notification state through the service interface;
        /// CopyTaxModelUser clears that state when it starts, so it reflects only the latest copy.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => base.Notifications;
        public bool HasCtxNotifications => base.HasNotifications;

        public PurchaseTaxModelUser GetPurchaseTaxModelByUsege(int companySouceId, int usageId)
        {
            var modelByUsage = _purchaseTaxModelUserRepository.GetPurchaseTaxModelByUsege(companySouceId, usageId);

            // Returning a new object instead of null lets callers read its properties without a
            // null check; AsserUsageIsNotEmpty then decides from its Id whether a model exists.
            if (modelByUsage is null)
            {
                return _adapterHelper.CreateObject<PurchaseTaxModelUser>();
            }
            else
            {
                return modelByUsage;
            }
        }

        public void AsserUsageIsNotEmpty(PurchaseTaxModelUser modelByUsage, int companyId)
        {
            // An Id of 0 means no stored model. This is an error only when Verify.IsBrCompany() is
            // true, and the company source is looked up solely to put the company name in the
            // message.
            if (modelByUsage.Id == 0 && Verify.IsBrCompany())
            {
                var companySource = _companySourceService.GetCompanySourceInfo(companyId);
                throw new Exception("O modelo por utilização para a empresa {0} não foi definido, para resolver esse problema acesse: [C+ - Adm de contratos/Configuração/Numeração Doc. Marketing/Modelo Por Utilização Entrada].".i18n(companySource.CompanyName));
            }

        }
        public List<CompanySource> GetCompaniesCopyByPurchaseTaxModelUser(int CompanySourceId)
        {
            // The same CompanySource instance serves as the query's table source and as the object
            // that fills the result list.
            var companys = DBContractOne.CreateObject<CompanySource>();

            var query = new TableQuery(companys)
            {
                Where =
                {
                    new QueryParam(companys.Collumns[CompanySource.FieldsName.Id], eCondition.Different, CompanySourceId),
                }
            };

            return companys.FillCollection<CompanySource>(query);

        }

        public void CopyTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser, List<CompanySource> companies)
        {
            // Notifications are cleared first so that results from an earlier copy do not mix with
            // this run's results.
            base.ClearNotifications();
            SetOnStartProcessDoc("Copiando modelo...".i18n());

            foreach (var company in companies)
            {
                try
                {
                    // A null entry is skipped, so later companies are still copied and the end
                    // event still fires.
                    if (Verify.IsNull(company))
                        continue;

                    AddCopyApprovalPattern(purchaseTaxModelUser, company);
                }
                catch (Exception e)
                {
                    base.AddNotification("Company{0}".i18n(company.Id), e.Message + "\n");
                }
            }

            // The end event fires even when some companies failed, so callers check
            // HasCtxNotifications afterwards.
            SetOnEndProcessDoc();
        }

        private void AddCopyApprovalPattern(PurchaseTaxModelUser purchaseTaxModelUser, CompanySource companySource)
        {
            // The source is refreshed through GetByKey before its values are read below.
            purchaseTaxModelUser.GetByKey();

            var pattern = DBContractOne.CreateObject<PurchaseTaxModelUser>();
            // A fresh object in state New receives the source's usage and sequence values plus the
            // target CompanyId; Id is not copied, so the source row's key is not reused.
            pattern.StateRecord = eState.New;

            pattern.CompanyId = companySource.Id;
            pattern.SapUseId = purchaseTaxModelUser.SapUseId;
            pattern.SeqCode = purchaseTaxModelUser.SeqCode;
            pattern.SapUseName = purchaseTaxModelUser.SapUseName;
            pattern.SeqName = purchaseTaxModelUser.SeqName;

            // Any exception from Add propagates to CopyTaxModelUser, which records it against this
            // company.
            pattern.Add();
        }

        public void FillDescriptions(string companyDb)
        {
            var model = _dBContractOneRepository.CreateObject<PurchaseTaxModelUser>();
            Usage usage = _usageRepository.GetUsage(model.SeqCode);
            NotaFiscalSequence notaFiscalSequence = _notaFiscalSequenceRepository.GetFiscalSeq(companyDb, model.SeqCode);

            // Each name is assigned only when its lookup returned a record; otherwise the name
            // keeps its current value.
            if (usage != null)
                model.SapUseName = usage.UsageName;

            if (notaFiscalSequence != null)
                model.SeqName = notaFiscalSequence.SeqName;
        }

        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            // The start event reports 0 percent and the end event reports 100; progress in between
            // goes through SetOnProcessDoc.
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            // textOnStatusBar is passed on as the status text.
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));
        }

    }
}
