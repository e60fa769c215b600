/*
 * Edits one Undertaking record: the header fields, the address with country, state and county
 * lookups, a product status choice and a grid of linked business places. The constructor checks
 * view permission, builds the controls, fills them from the record and then sets which of them may
 * be edited. Every bound control edit and every grid removal goes through SetUpdateFormMode, which
 * marks the record modified and switches the OK button's mode and caption. On OK, Save copies the
 * control values back into the record, merges the grid lines into the record's BusinessPlaces, and
 * calls the service's Add or Update after the matching permission check.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.Countries;
using Obberel.DI.B1.States;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System.Data;
using Control = System.Windows.Forms.Control;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Undertakings
{
    public partial class UndertakingForm : Obberel.UI.Form, IFormLanguage
    {
        // valiaves de acesso a grid
        GridViewEditable<UndertakingBusinessPlace> _gridViewEditBusinessPlace;

        //Classes
        private IUndertakingProductService _prodUnitService;
        /// <summary>
        /// Built around the same product service instance that the products form receives, and used
        /// here to check removals and to save the record.
        /// </summary>
        private IUndertakingService _undertakingService;
        /// <summary>
        /// Maps Undertaking field names to controls. The FillControls, FillClass, SetEnabled and
        /// OnChangeValue extensions all work through this map, so a field missing from it is not
        /// loaded, saved, locked or tracked for changes.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();
        /// <summary>
        /// The record being edited. Field values and business place states are written into this
        /// instance before it is handed to the service.
        /// </summary>
        private Undertaking _undertaking;

        /// <summary>
        /// The view permission is checked before InitializeComponent, so no control is built when
        /// that check stops construction.
        /// </summary>
        public UndertakingForm(BoFormMode formMode, Undertaking undertaking) : base()
        {
            Permission.HasPermission(Security.Undertaking, Obberel.DI.B1.UserPermissions.PermissionType.ptView, true);

            // Every step below uses the designer's controls, so this call has to come first.
            InitializeComponent();
            
            DBContractOne db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();

            _prodUnitService = new UndertakingProductService();
            _undertakingService = new UndertakingService(_prodUnitService);

            _undertaking = undertaking;

            // This creates _gridViewEditBusinessPlace, so it must run before SignEvents subscribes
            // to that object.
            FormatGridUndBusinessPlace();
            FormatControls(db, companyDb);
            // FillControls reads the _binds map, so the map has to be built first.
            SetBinds();
            FillControls();
            SignEvents();
            SetAllText();
            // The OK button's caption is set here from the form mode, which is why SetAllText does
            // not translate cmdOk.
            UpdateFormMode(cmdOk, formMode);
            SetTextButtonTranslation(cmdOk, formMode);
            // This runs after FillControls and UpdateFormMode, so the enabled state reflects the
            // loaded record and the form mode.
            SetControlsReadOnly();
        }
        /// <summary>
        /// Attaches the grid handlers after the grid has been filled. Row removal goes to
        /// RemoveBusinessPlace, opening the context menu can disable its first item, and cell edits
        /// mark the selected line modified.
        /// </summary>
        private void SignEvents() 
        {
            //gridviews

            _gridViewEditBusinessPlace.OnRemoveList += _gridViewEditBusinessPlace_OnRemoveList;
            viewUndBusinessPlace.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            viewUndBusinessPlace.CellValueChanged += ViewUndBusinessPlace_CellValueChanged;
        }
        /// <summary>
        /// Fills the two combos from db and attaches the choose-from-list lookups for the grid and
        /// the address fields.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb)
        {
            FormatBusinessPlace(companyDb);
            FormatStatus(db);
            FormatProductStatusControl(db);
            FormatCountry(companyDb);
            FormatState(companyDb);
            FormatCounty(companyDb);
        }
        /// <summary>
        /// Attaches a lookup to the grid's BPLId column that also fills BPLName, and shows id, name
        /// and address in the search list. The unfiltered query given here is replaced before each
        /// search by Choose_BeforeTryGetRecord.
        /// </summary>
        private void FormatBusinessPlace(string companyDb) 
        {
            BusinessPlace businessPlace = new BusinessPlace(companyDb);
            TableQuery tableQuery = new TableQuery(businessPlace);

            ChooseFromListHelper chooseBusinessPlace = new ChooseFromListHelper(viewUndBusinessPlace.Columns[UndertakingBusinessPlace.FieldsName.BPLId], viewUndBusinessPlace.Columns[UndertakingBusinessPlace.FieldsName.BPLName], tableQuery, BusinessPlace.FieldsName.BPLId, BusinessPlace.FieldsName.BPLName, "Procurando Filiais".i18n())
            {
                VisbleColumns = {
                BusinessPlace.FieldsName.BPLId,
                BusinessPlace.FieldsName.BPLName,
                BusinessPlace.FieldsName.Address
                }
            };

            chooseBusinessPlace.BeforeTryGetRecord += Choose_BeforeTryGetRecord;
            chooseBusinessPlace.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }
        /// <summary>
        /// Builds a new query on every search so that only business places whose Disabled column
        /// equals "N" are offered. If building it throws, the search is cancelled and the error is
        /// shown.
        /// </summary>
        private void Choose_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try 
            {
                string companyDb = Program.GetCompanyDb();
                BusinessPlace businessPlace = new BusinessPlace(companyDb);
                TableQuery tableQuery = new TableQuery(businessPlace);
                tableQuery.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.Disabled], "N"));
                (sender as ChooseFromListHelper).Query = tableQuery;  
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Copies the chosen id and name onto the selected grid line. If no line is selected,
        /// nothing happens.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selectedLine = viewUndBusinessPlace.GetSelected<UndertakingBusinessPlace>();
                if (selectedLine == null) return;

                // The record is read with UndertakingBusinessPlace field names, so those names
                // must match the keys the lookup returns.
                selectedLine.BPLId = e.Record[UndertakingBusinessPlace.FieldsName.BPLId].To<int>();
                selectedLine.BPLName = e.Record[UndertakingBusinessPlace.FieldsName.BPLName].To<string>();

                // A line typed into a new row is added to Lines only once, even when the lookup is
                // run again on that row.
                if (!_gridViewEditBusinessPlace.Lines.Contains(selectedLine))
                    _gridViewEditBusinessPlace.Lines.Add(selectedLine);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void FormatStatus(DBContractOne db)
        {
            ComboBoxExtentionAdapter.FillValuesBy<UndertakingStatus, UndertakingStatusEnum>(cboStatus, db, UndertakingStatusEnum.None);
        }
        private void FormatProductStatusControl(DBContractOne db)
        {
            ComboBoxExtentionAdapter.FillValuesBy<ProductStatusControlType, ProductStatusControlTypeEnum>(cboProductStatusControl, db, ProductStatusControlTypeEnum.Yes);
        }
        /// <summary>
        /// Country lookup: the code goes into txtCountry and the name into txtCountryName. No
        /// filter is applied.
        /// </summary>
        private void FormatCountry(string companyDb)
        {
            Country country = new Country(companyDb);
            TableQuery tableQuery = new TableQuery(country);
            ChooseFromListHelper chooseCountry = new ChooseFromListHelper(txtCountry, txtCountryName, tableQuery, Country.FieldsName.Code, Country.FieldsName.Name, "Países".i18n());
        }
        private void FormatState(string companyDb)
        {
            State state = new State(companyDb);
            TableQuery tableQuery = new TableQuery(state);
            ChooseFromListHelper chooseState = new ChooseFromListHelper(txtState, txtStateName, tableQuery, State.FieldsName.Code, State.FieldsName.Name, "Estados".i18n());
            // The country filter is read from txtCountry at the moment of each search, so changing
            // the country changes the states offered on the next search.
            chooseState.BeforeTryGetRecord += (s, e) =>
            {
                TableQuery query = new TableQuery(new State(companyDb));
                ChooseFromListHelper chooseHelper = (s as ChooseFromListHelper);
                query.Where = new WhereCollection();
                query.Where.Add(new QueryParam(State.FieldsName.Country, DbType.String, txtCountry.Text));
                (s as ChooseFromListHelper).Query = query;
            };
        }
        private void FormatCounty(string companyDb)
        {
            County county = new County(companyDb);
            TableQuery tableQuery = new TableQuery(county);
            // The county's AbsId, not a code, is what goes into txtCounty and is then saved
            // through the County bind.
            ChooseFromListHelper chooseCounty = new ChooseFromListHelper(txtCounty, txtCountyName, tableQuery, County.FieldsName.AbsId, County.FieldsName.Name, "Cidades".i18n());
            // Filters counties by the country and state codes as typed when the search starts.
            chooseCounty.BeforeTryGetRecord += (s, e) =>
            {
                TableQuery query = new TableQuery(new County(companyDb));
                query.Where = new WhereCollection();
                query.Where.Add(new QueryParam(County.FieldsName.Country, DbType.String, txtCountry.Text));
                query.Where.Add(new QueryParam(County.FieldsName.State, DbType.String, txtState.Text));
                (s as ChooseFromListHelper).Query = query;
            };
        }
        /// <summary>
        /// Translates the fixed captions. cmdOk is left out because SetTextButtonTranslation sets
        /// its caption from the form mode.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(staticText3);
            LanguageExtensionUI.SetText(staticText4);
            LanguageExtensionUI.SetText(tabPageGeral);
            LanguageExtensionUI.SetText(staticText5);
            LanguageExtensionUI.SetText(groupBox1);
            LanguageExtensionUI.SetText(staticText16);
            LanguageExtensionUI.SetText(staticText14);
            LanguageExtensionUI.SetText(staticText18);
            LanguageExtensionUI.SetText(staticText17);
            LanguageExtensionUI.SetText(staticText12);
            LanguageExtensionUI.SetText(staticText11);
            LanguageExtensionUI.SetText(staticText9);
            LanguageExtensionUI.SetText(staticText6);
            LanguageExtensionUI.SetText(tabPageFilial);
            LanguageExtensionUI.SetText(btnAdmProducts);
            LanguageExtensionUI.SetText(cmdCancel);
        }
        /// <summary>
        /// The same three columns are both visible and editable. SetControlsReadOnly later clears
        /// the editable list when the form is locked.
        /// </summary>
        private void FormatGridUndBusinessPlace()
        {
            SetGridViewUndBusinessPlace();
            viewUndBusinessPlace.SetVisbleOnly(GetVisibleColumnsBusinessPlace());
            viewUndBusinessPlace.SetEditableOnly(GetVisibleColumnsBusinessPlace());
        }
        /// <summary>
        /// Starts with an empty list. FillGridUndBusinessPlace replaces it with the record's lines.
        /// </summary>
        private void SetGridViewUndBusinessPlace()
        {
            _gridViewEditBusinessPlace = new GridViewEditable<UndertakingBusinessPlace>(viewUndBusinessPlace
                , new List<UndertakingBusinessPlace>());
        }
        List<string> GetVisibleColumnsBusinessPlace()
        {
            return new List<string>
            {
               UndertakingBusinessPlace.FieldsName.BPLId
              ,UndertakingBusinessPlace.FieldsName.BPLName
              ,UndertakingBusinessPlace.FieldsName.UseInAccounting

            };
        }
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each field may be bound only once. After the
        /// map is built, any value change in a bound control calls SetUpdateFormMode.
        /// </summary>
        private void SetBinds()
        {
            _binds.Add(Undertaking.FieldsName.CreateDate, txtDate);
            _binds.Add(Undertaking.FieldsName.Code, txtCode);
            _binds.Add(Undertaking.FieldsName.Name, txtName);
            _binds.Add(Undertaking.FieldsName.Status, cboStatus);
            _binds.Add(Undertaking.FieldsName.Country, txtCountry);
            _binds.Add(Undertaking.FieldsName.State, txtState);
            _binds.Add(Undertaking.FieldsName.County, txtCounty);
            _binds.Add(Undertaking.FieldsName.Block, txtBlock);
            _binds.Add(Undertaking.FieldsName.Address, txtAddress);
            _binds.Add(Undertaking.FieldsName.Completion, txtCompletion);
            _binds.Add(Undertaking.FieldsName.Number, txtNumber);
            _binds.Add(Undertaking.FieldsName.ProductStatusControl, cboProductStatusControl);
            _binds.Add(Undertaking.FieldsName.ZipCode, txtCep);
            _binds.OnChangeValue((s, e) => { SetUpdateFormMode(); });
        }
        private void FillControls()
        {
            _binds.FillControls(_undertaking);
            FillGridUndBusinessPlace();
            SetDefaultControl();
        }
        private void FillGridUndBusinessPlace()
        {
            // Lines marked Deleted are hidden. ToList creates a new list, so rows added in the
            // grid reach _undertaking.BusinessPlaces only through SaveUndertakingBusinessPlace.
            _gridViewEditBusinessPlace.Lines = _undertaking.BusinessPlaces.Where(c => c.StateRecord != eState.Deleted).ToList();
            _gridViewEditBusinessPlace.FillAll();
            viewUndBusinessPlace.BestFitColumns();
        }
        private void SetDefaultControl()
        {
            // Only a new record gets the server date. An existing record keeps the date it was
            // loaded with.
            if (eState.Create == _undertaking.StateRecord)
                txtDate.EditValue = Obberel.DI.DataBaseAdapter.GetServerDate();
        }
        private void SetControlsReadOnly()
        {
            // Fields are editable only when the form is in add or update mode and the record
            // reports IsAvailable.
            bool isEnabled = this.IsFormAddOrUpdate() && _undertaking.IsAvailable();

            _binds.SetEnabled(isEnabled);

            // With an empty list, no grid column stays editable, so the business places become
            // read only too.
            if (!isEnabled)
                viewUndBusinessPlace.SetEditableOnly(new List<string>());

            // controles fora do binds
            cboProductStatusControl.Enabled = isEnabled;

            // Sempre desativados
            txtCode.Enabled = this.IsFormAdd();
            // The date and status fields stay disabled in every mode, and the code can be typed
            // only while adding.
            txtDate.Enabled = cboStatus.Enabled = false;
        }
        /// <summary>
        /// Marks the record modified and then picks the button mode from its state: Create gives
        /// ADD with "Inserir", Modify gives UPDATE with "Atualizar", and any other state gives OK.
        /// </summary>
        private void SetUpdateFormMode()
        {
            _undertaking.SetModifyState();
            switch (_undertaking.StateRecord)
            {
                case eState.Create:
                    UpdateFormMode(cmdOk, BoFormMode.fm_ADD_MODE);
                    SetTextButtonTranslation(cmdOk, BoFormMode.fm_ADD_MODE);
                    break;

                case eState.Modify:
                    UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
                    SetTextButtonTranslation(cmdOk, BoFormMode.fm_UPDATE_MODE);
                    break;

                default:
                    UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
                    SetTextButtonTranslation(cmdOk, BoFormMode.fm_OK_MODE);
                    break;
            }
        }
        /// <summary>
        /// Handles removal of the selected grid line. Without a selection, nothing is done.
        /// </summary>
        private void RemoveBusinessPlace()
        {
            var query = viewUndBusinessPlace.GetSelected<UndertakingBusinessPlace>();

            if (query == null)
                return;

            // A line never saved (Create) is simply dropped from the record's list. A saved line
            // is first checked by the service, which may throw, and is then marked Deleted so that
            // the save removes it.
            if (eState.Create.Equals(query.StateRecord))
                _undertaking.BusinessPlaces.Remove(query);
            else
            {
                _undertakingService.ValidIfRemoveUndertakingBusinessPlace(query);
                query.StateRecord = eState.Deleted;
            }

            // Switches the OK button to update mode even when the only change was a removal.
            SetUpdateFormMode();
        }
        /// <summary>
        /// The order matters. Control values go into the record first, the grid lines are merged
        /// next, and only then does the record state choose between Add and Update. Any other state
        /// saves nothing.
        /// </summary>
        private void Save()
        {
            _binds.FillClass(_undertaking);
            SetStatusFromUndertaking();

            switch (_undertaking.StateRecord)
            {
                case eState.Create:
                    // Each branch checks its own permission before the service call, so a user
                    // allowed only to view cannot reach Add or Update.
                    Permission.HasPermission(Security.UndertakingAdd, Obberel.DI.B1.UserPermissions.PermissionType.ptView, true);
                    _undertakingService.Add(_undertaking, true);
                    break;
                case eState.Modify:
                    Permission.HasPermission(Security.UndertakingEdit, Obberel.DI.B1.UserPermissions.PermissionType.ptView, true);
                    _undertakingService.Update(_undertaking);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Merges the grid into the record. If any business place has a state other than None, the
        /// record is told to take its modified state, so a change made only in the grid still
        /// reaches the save switch.
        /// </summary>
        private void SetStatusFromUndertaking()
        {
            SaveUndertakingBusinessPlace();

            foreach (UndertakingBusinessPlace businessPlace in _undertaking.BusinessPlaces)
                if (eState.None != businessPlace.StateRecord)
                    _undertaking.SetModifyState();

        }
        private void SaveUndertakingBusinessPlace()
        {
            var linesInView = _gridViewEditBusinessPlace.Lines;
            List<UndertakingBusinessPlace> linesInDatabase = _undertaking.BusinessPlaces;

            // Splits the grid lines with the Addes, Updates and Removeds extensions.
            var busPlacesInView = linesInView.ToList().Addes();
            List<UndertakingBusinessPlace> linesToUpdate = linesInView.ToList().Updates();
            List<UndertakingBusinessPlace> linesToRemove = linesInView.ToList().Removeds();
            // Removed and updated lines are matched to the record's list by Id.
            var busPlacesToRemove = linesInDatabase.Where(busPlaceInDb => linesToRemove.Any(c => c.Id.Equals(busPlaceInDb.Id))).ToList();
            var busPlacesToUpdate = linesInDatabase.Where(busPlaceInDb => linesToUpdate.Any(c => c.Id.Equals(busPlaceInDb.Id))).ToList();
            // New lines are matched by BPLId instead. For example, if the record already holds
            // BPLId 3, a new grid line with BPLId 3 is skipped and one with BPLId 5 is appended.
            var busPlacesToAdd = busPlacesInView.Where(busPlaceInView => !linesInDatabase.Any(c => c.BPLId.Equals(busPlaceInView.BPLId))).ToList();

            busPlacesToRemove.ForEach(c => c.StateRecord = eState.Deleted);
            busPlacesToUpdate.ForEach(c => c.StateRecord = eState.Modify);
            
            _undertaking.BusinessPlaces.AddRange(busPlacesToAdd);
        }
        // eventos dos controles do form
        private void _gridViewEditBusinessPlace_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                RemoveBusinessPlace();
            }
            catch (Exception ex)
            {
                // Cancelling keeps the row in the grid when the service's removal check throws.
                e.Cancel = true;
                ShowMessageError(ex);
            }
        }
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Outside add or update mode, the first item of the grid's context menu is
                // disabled.
                if (!this.IsFormAddOrUpdate())
                {
                    ContextMenuStrip strip = sender as ContextMenuStrip;
                    strip.Items[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void ViewUndBusinessPlace_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // Edits count only in add or update mode, where they mark the selected line
                // modified so the save picks it up.
                if (this.IsFormAddOrUpdate())
                {
                    GridView view = sender as GridView;
                    if (view is null) return;

                    var query = view.GetSelected<UndertakingBusinessPlace>();
                    query.SetModifyState();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is saved unless the user confirms.
                if (!this.UserConfirm("Deseja salvar as alterações?".i18n()))
                    return;

                Cursor = Cursors.WaitCursor;
                // If Save throws, the form stays open with its data and shows the error. The
                // finally block always restores the cursor.
                Save();
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes with Cancel without writing the control values back into the record.
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);

            }
        }
        private void btnAdmProducts_Click(object sender, EventArgs e)
        {
            try
            {
                // The products form opens only while this form is read only, that is, with no
                // pending changes. Otherwise the user gets a status bar error.
                if (!this.IsFormReadOnly())
                {
                    this.SetTextOnStatusBar("Atualize o documento antes de acessar a tela de produtos".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    return;
                }

                // Gets the same product service and record this form holds.
                new ContractOne.UI.Undertakings.Products.UndertakingProducts.ProductUnitForm(_prodUnitService, _undertaking).Show();

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        /// <summary>
        /// Sets the OK button caption for the given mode. UPDATE and EDIT share "Atualizar", VIEW
        /// and OK share "OK", and any other mode leaves the caption unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_VIEW_MODE:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;

                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = "&Atualizar".i18n();
                    break;

                case BoFormMode.fm_OK_MODE:
                    pButton.Text = "&OK".i18n();
                    break;
            }
        }
    }
}
