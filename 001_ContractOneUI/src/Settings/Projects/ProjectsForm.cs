using ContractOne.DI.Settings.Projects;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using System;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.Projects
{
    public class ProjectsForm : SettingListForm
    {
        private readonly IProjectRepository _repository;

        public ProjectsForm()
        {
            _repository = new ProjectRepository();
            InitializeList("ProjectsForm", i18n("Projetos - Conf."));
        }

        protected override void FillGrid()
        {
            grdList.DataSource = _repository.GetAll();
            viewList.PopulateColumns();
        }

        protected override void AddRecord()
        {
            var adapter = new ProjectAdapter { StateRecord = eState.Inclusao };
            using (var form = new ProjectForm(adapter)) form.ShowDialog(this);
        }

        protected override void EditRecord()
        {
            var code = GetSelectedCode();
            if (code == null) return;
            using (var form = new ProjectForm(_repository.GetProjectAdapter(code))) form.ShowDialog(this);
        }

        protected override void RemoveRecord()
        {
            var code = GetSelectedCode();
            if (code == null || !ConfirmRemove()) return;
            _repository.Delete(code);
        }

        private string GetSelectedCode()
        {
            var code = viewList.GetFocusedRowCellValue(ProjectAdapter.FieldsName.PrjCode);
            return code == null || code == DBNull.Value ? null : code.ToString();
        }
    }
}
