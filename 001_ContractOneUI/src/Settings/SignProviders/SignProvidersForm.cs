using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.DI.Settings.SignProviders.Services;
using ContractOne.Infra.Settings.SignProviders;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Permissions;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.SignProviders
{
    public class SignProvidersForm : SettingListForm
    {
        private readonly ISignProviderRepository _repository;
        private readonly ISignProviderService _service;

        public SignProvidersForm()
        {
            Permission.HasPermission(Security.SignProviderView, PermissionType.ReadOnly, true);
            _repository = new SignProviderRepository();
            _service = new SignProviderService(_repository);
            InitializeList("SignProvidersForm", i18n("Provedores"));
        }

        protected override void FillGrid()
        {
            grdList.DataSource = _repository.GetAll();
            viewList.PopulateColumns();
            viewList.SetVisbleOnly(new[] { SignProvider.FieldsName.Id, SignProvider.FieldsName.Name, SignProvider.FieldsName.ProviderType, SignProvider.FieldsName.Enviroment, SignProvider.FieldsName.EmailSubject });
        }

        protected override void AddRecord()
        {
            Permission.HasPermission(Security.SignProviderAdd, PermissionType.Full, true);
            using (var form = new SignProviderForm(BoFormMode.Add, new SignProvider())) form.ShowDialog(this);
        }

        protected override void EditRecord()
        {
            var provider = viewList.GetSelected<SignProvider>();
            if (provider == null) return;
            var mode = Permission.HasPermission(Security.SignProviderEdit, PermissionType.Full, false) ? BoFormMode.Update : BoFormMode.View;
            using (var form = new SignProviderForm(mode, _service.Get(provider.Id))) form.ShowDialog(this);
        }

        protected override void RemoveRecord()
        {
            var provider = viewList.GetSelected<SignProvider>();
            if (provider == null) return;
            Permission.HasPermission(Security.SignProviderEdit, PermissionType.Full, true);
            if (!ConfirmRemove()) return;
            provider.StateRecord = Obberel.DI.eState.Remove;
            _service.Remove(provider);
        }
    }
}
