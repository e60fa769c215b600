using ContractOne.DI.Settings;
using ContractOne.Common.Localizations;
using Obberel;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using Obberel.DI.B1.Projects;
using ContractOne.DI.Factory;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Wraps a project choose-from-list and the configurable project label.
    /// CreateChooseForProjectCode must run before CheckIfProjectSelected, which reads the edit it
    /// stores.
    /// </summary>
    public class ProjectCodeHelper
    {
        private EditText _projecText;

        public ChooseFromListHelper CreateChooseForProjectCode(EditText prjCode, EditTextButton projectName)
        {
            _projecText = prjCode;
            ProjectCode projectCode = new ProjectCode(Program.GetCompanyDb());
            // The list is built from the query for the current user, so the projects offered
            // depend on who is logged in.
            var projectExpand = UndertakingUser.GetQuery(projectCode, Program.GetUserName());
            var projectCodeHelper = new ChooseFromListHelper(prjCode, projectName, projectExpand, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName,
                "Projetos".i18n());
            projectCodeHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
            projectCodeHelper.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
            return projectCodeHelper;
        }

        public void CheckIfProjectSelected()
        {
            // Throws when CreateChooseForProjectCode has not been called, because _projecText is
            // still null. An empty or null value counts as no project selected.
            if (string.IsNullOrEmpty(_projecText.EditValue.To<string>()))
                throw new Exception("Projeto não selecionado".i18n());
        }

        private string PrjDesc { get; set; }

        public ProjectCodeHelper FillPrjDesc()
        {
            // The setting is read only while no description is held, so a value set through
            // FillPrjDesc(string) is not replaced.
            if (String.IsNullOrEmpty(PrjDesc))
                PrjDesc = Setting.GetSetting().ProjectDesc;

            return this;
        }

        public ProjectCodeHelper FillPrjDesc(string prjDesc)
        {
            PrjDesc = prjDesc;
            return this;
        }

        public ProjectCodeHelper SetProjectDesc(StaticText label)
        {
            FillPrjDesc();
            // With no configured description the label keeps its current text.
            if (!string.IsNullOrEmpty(PrjDesc))
                label.Text = PrjDesc;

            return this;
        }

        public ProjectCodeHelper SetProjectDesc(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            FillPrjDesc();
            if (!string.IsNullOrEmpty(PrjDesc))
                column.Caption = PrjDesc;
            return this;
        }
    }
}
