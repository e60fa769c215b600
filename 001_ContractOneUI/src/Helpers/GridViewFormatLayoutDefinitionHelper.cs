/*
 * Adds a save-layout submenu to a DevExpress grid's context menu, and saves or restores a GridView
 * layout through the layout definition service. Each layout is keyed by the current user name,
 * form type and view type. Menu clicks run a save through ExecuteWithErrorHandling, which shows
 * either a success message or the error. Both saving and restoring wrap the grid operation between
 * ClearFilters and RestoreFilters, so the find text and active filter stay out of the stored
 * layout and the user's current filters survive. Super users can also copy the saved layout to all
 * active users.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.DependencyInjection;
using ContractOne.Domain.Sbo.Users;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System;
using System.IO;
using System.Windows.Forms;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Helpers
{
    public class GridViewFormatLayoutDefinitionHelper
    {
        private readonly IUserSboRepository _userSboService;
        private readonly ILayoutDefinitionService _layoutDefinitionService;

        /// <summary>
        /// Both services are resolved once here and reused by every menu action, save and restore
        /// on this instance.
        /// </summary>
        public GridViewFormatLayoutDefinitionHelper()
        {
            _userSboService = AppContractOneKernel.Resolve<IUserSboRepository>(this);
            _layoutDefinitionService = AppContractOneKernel.Resolve<ILayoutDefinitionService>(this);
        }

        /// <summary>
        /// Does nothing when the grid has no context menu, so the ContextMenuStrip must be assigned
        /// before this is called. The current user decides which menu shape is built, and the
        /// submenu is appended after any existing items.
        /// </summary>
        public void AddSaveLayoutMenuItems(Form parentForm, GridControl gridControl, GridView gridView, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType)
        {
            if (gridControl?.ContextMenuStrip == null)
                return;

            var userName = Program.GetUserName();
            UserSbo user = _userSboService.GetByKey(userName);

            ToolStripMenuItem subMenu = new ToolStripMenuItem(LanguageExtension.i18n("Salvar Layout"));

            // Super users get two child items: save for themselves or for all users. Everyone else
            // gets a childless submenu whose own click saves only for them.
            if (user.IsSuperUser())
            {
                AddSuperUserMenuItems(parentForm, gridView, formType, viewType, subMenu);
            }
            else
            {
                AddRegularUserMenuItem(parentForm, gridView, formType, viewType, subMenu);
            }

            gridControl.ContextMenuStrip.Items.Add(subMenu);
        }

        private void AddSuperUserMenuItems(Form parentForm, GridView gridView, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType, ToolStripMenuItem subMenu)
        {
            var somenteParaMim = CreateMenuItem(LanguageExtension.i18n("Somente para mim"),
                () => SaveLayoutWithoutFilters(parentForm, gridView, formType, viewType), parentForm);

            var paraTodosOsUsuarios = CreateMenuItem(LanguageExtension.i18n("Para todos os usuários"),
                () => SaveLayoutWithoutFiltersToAllUsers(parentForm, gridView, formType, viewType), parentForm);

            subMenu.DropDownItems.Add(somenteParaMim);
            subMenu.DropDownItems.Add(paraTodosOsUsuarios);
        }

        private void AddRegularUserMenuItem(Form parentForm, GridView gridView, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType, ToolStripMenuItem subMenu)
        {
            // The handler sits on the submenu itself, so a regular user saves with a single click
            // and no dropdown opens.
            subMenu.Click += (sender, e) =>
            {
                ExecuteWithErrorHandling(() => SaveLayoutWithoutFilters(parentForm, gridView, formType, viewType), parentForm);
            };
        }

        private ToolStripMenuItem CreateMenuItem(string text, Action action, Form parentForm)
        {
            var menuItem = new ToolStripMenuItem(text);
            menuItem.Click += (sender, e) => ExecuteWithErrorHandling(action, parentForm);
            return menuItem;
        }

        /// <summary>
        /// The success message appears whenever the action returns without throwing. That includes
        /// the all-users save when the user declined the confirmation, because that path still
        /// saves for the current user.
        /// </summary>
        private void ExecuteWithErrorHandling(Action action, Form parentForm)
        {
            try
            {
                action();
                parentForm.ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception ex)
            {
                // The save methods reset the wait cursor only at their end, so an exception thrown
                // midway would leave it waiting without this reset.
                CursorHelper.SetCursor(parentForm, Cursors.Default);
                parentForm.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// When the service returns no stream for this user, form and view, the grid keeps its
        /// current layout.
        /// </summary>
        public void RestoreLayout(GridView view, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType)
        {
            LayoutDefinitionQueryParam param = new LayoutDefinitionQueryParam
            {
                UserName = Program.GetUserName(),
                FormType = formType,
                ViewType = viewType
            };

            MemoryStream memoryStream = _layoutDefinitionService
                .GetMemoryStreamByQueryParam(param);

            if (memoryStream != null)
            {
                // The filters in effect before the restore are captured and reapplied afterwards,
                // so a stored layout does not replace what the user is currently filtering by.
                ClearFilters(view, out string filter, out DevExpress.Data.Filtering.CriteriaOperator criteriaOperator);
                view.RestoreLayoutFromStream(memoryStream);
                RestoreFilters(view, filter, criteriaOperator);
            }
        }

        /// <summary>
        /// Saves for the current user only. If anything throws after the wait cursor is set, the
        /// caller must reset the cursor, as ExecuteWithErrorHandling does.
        /// </summary>
        public void SaveLayoutWithoutFilters(Form form, GridView view, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType)
        {
            MemoryStream memoryStream = new MemoryStream();

            string userName = Program.GetUserName();

            CreateLayoutDefinitionDto createLayoutDefinitionDto = new CreateLayoutDefinitionDto()
            {
                UserName = userName,
                FormType = formType,
                ViewType = viewType
            };

            CursorHelper.SetCursor(form, Cursors.WaitCursor);

            // Clearing first keeps the find text and filter criteria out of the serialized layout.
            // Restoring them right after means the user sees no change on screen.
            ClearFilters(view, out string filter, out DevExpress.Data.Filtering.CriteriaOperator criteriaOperator);
            view.SaveLayoutToStream(memoryStream);
            RestoreFilters(view, filter, criteriaOperator);
            _layoutDefinitionService.Save(createLayoutDefinitionDto, memoryStream);

            CursorHelper.SetCursor(form, Cursors.Default);
           
        }

        /// <summary>
        /// The confirmation only decides whether the layout is also copied to active users.
        /// Declining still saves it for the current user.
        /// </summary>
        public void SaveLayoutWithoutFiltersToAllUsers(Form form, GridView view, LayoutDefinitionFormTypeEnum formType, LayoutDefinitionViewTypeEnum viewType)
        {
            string mensagem = LanguageExtension.i18n("Deseja salvar o layout para todos os usuários ativos?");
            bool transferForAllUsers = FormHelper.UserConfirm(form, mensagem);

            MemoryStream memoryStream = new MemoryStream();

            string userName = Program.GetUserName();

            CreateLayoutDefinitionDto createLayoutDefinitionDto = new CreateLayoutDefinitionDto()
            {
                UserName = userName,
                FormType = formType,
                ViewType = viewType
            };

            
            CursorHelper.SetCursor(form, Cursors.WaitCursor);

            ClearFilters(view, out string filter, out DevExpress.Data.Filtering.CriteriaOperator criteriaOperator);
            view.SaveLayoutToStream(memoryStream);
            RestoreFilters(view, filter, criteriaOperator);
            _layoutDefinitionService.Save(createLayoutDefinitionDto, memoryStream);

            if (transferForAllUsers)
                _layoutDefinitionService.TransferToActiveUsers(createLayoutDefinitionDto, memoryStream);

            CursorHelper.SetCursor(form, Cursors.Default);

        }

        /// <summary>
        /// Returns the find text and active criteria through out parameters before blanking them,
        /// so RestoreFilters can put back the exact prior values.
        /// </summary>
        private static void ClearFilters(GridView view, out string filter, out DevExpress.Data.Filtering.CriteriaOperator criteriaOperator)
        {
            filter = view.FindFilterText;
            criteriaOperator = view.ActiveFilterCriteria;
            view.FindFilterText = string.Empty;
            view.ActiveFilter.Clear();
        }

        private static void RestoreFilters(GridView view, string filter, DevExpress.Data.Filtering.CriteriaOperator activeFilterCriteria)
        {
            view.FindFilterText = filter;
            view.ActiveFilterCriteria = activeFilterCriteria;
        }

    }
}
