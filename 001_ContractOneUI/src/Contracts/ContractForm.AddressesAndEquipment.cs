/*
 * Fills the bill-to and ship-to address combos from the business partner typed in txtCardCode, and
 * shows the chosen address as a one-record vertical grid. It also builds the editable equipment
 * grid: it wraps gridViewEquipment in gridEditEquipment, sets its columns and formats, attaches
 * item and serial-number choose-from-list lookups, and loads saved equipment when the contract is
 * not new. Both lookups write the picked record into the focused row, add that row to
 * gridEditEquipment.Lines if absent, refill the grid and lock the contract type combo. The methods
 * share form state: txtCardCode, currContract, _setting, gridViewEquipment and gridEditEquipment.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Equipments;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.SerialNumbers;
using ContractOne.Domain.Users;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts
{
    public partial class ContractForm : Obberel.UI.Form, IFormLanguage
    {
        #region [Events]


        /// <summary>
        /// Selecting a pay-to address reloads its grid; any failure while loading is reported
        /// through ShowMessageError instead of escaping the handler.
        /// </summary>
        private void CbAddressPayToCode_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillVerticalGridControlsPayToCode();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        #endregion
        #region [Private Methods]
        /// <summary>
        /// Lists the partner's bill-to addresses in cbAddressPayToCode. Each address name serves as
        /// both value and description. The combo is cleared first, so calling this again replaces
        /// the entries instead of appending duplicates.
        /// </summary>
        private void FillAddressPayToCode()
        {
            string DBCompany = Program.GetCompanyDb();
            string cardCode = txtCardCode.EditValue.To<string>();

            BusinessPartnerService businessPartnerservice = new BusinessPartnerService();

            List<BusinessPartnerAddress> addresss = businessPartnerservice.GetAddressBy(DBCompany, cardCode, eAdresType.AddressBillTo);

            cbAddressPayToCode.ValidValues.Clear();
            // The blank first entry stands for "no address"; FillVerticalGridControlsPayToCode
            // treats it as nothing to show.
            cbAddressPayToCode.ValidValues.Add("", "");

            foreach (var address in addresss)
                cbAddressPayToCode.ValidValues.Add(address.Address, address.Address);
        }

        /// <summary>
        /// Shows the selected bill-to address in vGridControlAdressPayToCode. The grid is unbound
        /// first, so choosing the blank entry empties it instead of leaving the previous address on
        /// screen.
        /// </summary>
        private void FillVerticalGridControlsPayToCode()
        {
            vGridControlAdressPayToCode.DataSource = null;
            string DBCompany = Program.GetCompanyDb();
            string cardCode = txtCardCode.EditValue.To<string>();
            string addressType = cbAddressPayToCode.Selected.Value.To<string>();

            BusinessPartnerAddress business = new BusinessPartnerAddress(DBCompany);

            // The address object already exists here, but with no address name nothing is loaded
            // or bound.
            if (string.IsNullOrEmpty(addressType))
                return;

            // Loads the record keyed by partner code, address name and the bill-to type, then
            // binds it as a one-element list because the grid takes a list as its data source.
            business.GetByKey(cardCode, addressType, eAdresType.AddressBillTo);

            vGridControlAdressPayToCode.DataSource = new List<BusinessPartnerAddress>() { business };
            vGridControlAdressPayToCode.BestFit();
        }

        /// <summary>The partner's ship-to addresses, listed as FillAddressPayToCode lists its bill-to ones.</summary>
        private void FillAddressShipToCode()
        {
            cbAddressShipToCode.ValidValues.Clear();
            cbAddressShipToCode.ValidValues.Add("", "");
            foreach (var address in new BusinessPartnerService().GetAddressBy(Program.GetCompanyDb(), txtCardCode.EditValue.To<string>(), eAdresType.ShipTo))
                cbAddressShipToCode.ValidValues.Add(address.Address, address.Address);
        }

        /// <summary>The ship-to address chosen, in its grid; none chosen leaves the grid empty.</summary>
        private void FillVerticalGridControlsShipToCode()
        {
            vGridControlAdressShipToCode.DataSource = null;
            // The null-conditional makes "no selection at all" yield null, which the check below
            // treats the same as the blank entry.
            string address = cbAddressShipToCode.Selected?.Value.To<string>();
            if (string.IsNullOrEmpty(address))
                return;
            BusinessPartnerAddress business = new BusinessPartnerAddress(Program.GetCompanyDb());
            business.GetByKey(txtCardCode.EditValue.To<string>(), address, eAdresType.ShipTo);
            vGridControlAdressShipToCode.DataSource = new List<BusinessPartnerAddress>() { business };
            vGridControlAdressShipToCode.BestFit();
        }



        /// <summary>
        /// Gives the address grid localized row captions. Each pair joins a BusinessPartnerAddress
        /// field name to the i18n text of its Description member. The helper applies the pairs,
        /// then widths are recalculated and the grid is fitted to its content.
        /// </summary>
        private void FormatGridAddress(DevExpress.XtraVerticalGrid.VGridControl vGridControl)
        {
            VerticalGridHelper gridHelper = new VerticalGridHelper();

            List<KeyValuePair<string, string>> captionsDictionary = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.Address, BusinessPartnerAddress.Description.Address.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.AddrType, BusinessPartnerAddress.Description.AddrType.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.Street, BusinessPartnerAddress.Description.Street.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.StreetNo, BusinessPartnerAddress.Description.StreetNo.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.Block, BusinessPartnerAddress.Description.Block.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.ZipCode, BusinessPartnerAddress.Description.ZipCode.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.City, BusinessPartnerAddress.Description.City.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.County, BusinessPartnerAddress.Description.County.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.Country, BusinessPartnerAddress.Description.Country.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.State, BusinessPartnerAddress.Description.State.ToString().i18n()),
                new KeyValuePair<string, string>(BusinessPartnerAddress.FieldsName.Building, BusinessPartnerAddress.Description.Building.ToString().i18n())
            };

            gridHelper.FormatVerticalGridControl(vGridControl, captionsDictionary);

            vGridHelper.RecalcWidth(vGridControl);

            vGridControl.BestFit();
        }

        /// <summary>
        /// Builds the equipment grid wrapper and configures it. The status parameter ties
        /// ContractEquipment's Status field to ContractEquipmentStatus records, read through their
        /// ID and Description fields, so the grid can show a description for each status value.
        /// </summary>
        private void FormatGridEquipment(DBContractOne dbContractOne)
        {
            string DBCompany = Program.GetCompanyDb();
            KeyValuePair<string, Dictionary<object, string>> stausPar = ContractOne.UI.Extensions.GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Equipments.ContractEquipmentStatus>(dbContractOne, ContractEquipment.FieldsName.Status, Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<MeasurementByEnum>.FieldsName.Description);

            // A fresh wrapper over an empty list replaces any earlier one, so lines held by a
            // previous wrapper are dropped.
            this.gridEditEquipment = new GridViewEditable<ContractEquipment>(this.gridViewEquipment, new List<ContractEquipment>(), stausPar);

            // Columns are made visible and editable before the lookups and numeric formats are
            // attached. BestFitColumns runs last so widths reflect the n6 display.
            this.SetVisibleColumns();
            this.SetEdtablesColumns();
            this.FormatItemEquipment(DBCompany);
            this.FormatEquipmentValuesToSixDecimals();
            this.FormatSerialNumeber();
            this.gridViewEquipment.BestFitColumns();

            bool isEditbale = currContract.IsEditbale();

            // A new contract has nothing saved yet; any other state loads the stored equipment
            // into the fresh wrapper.
            if (this.currContract.StateRecord != eState.New)
                this.setValueOnEdit();
            this.gridViewEquipment.CellValueChanged += gridViewEquipment_CellValueChanged;
        }

        /// <summary>
        /// Reads the focused row, so the changed cell is assumed to belong to the selected
        /// equipment.
        /// </summary>
        private void gridViewEquipment_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                ContractEquipment currEquipment = this.gridViewEquipment.GetSelected<ContractEquipment>();
                // Only the status changed to finished stamps EndDate with the current time; other
                // cells of a finished row, EndDate among them, keep what they hold.
                if (e.Column.FieldName == ContractEquipment.FieldsName.Status && currEquipment.StatusEnum == StatusEnum.Finished)
                {
                    currEquipment.EndDate = DateTime.Now;
                    gridViewEquipment.RefreshData();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The columns named here are the ones made visible. SetEdtablesColumns passes the same
        /// list to SetEditable with true, so every visible column is editable; a column added here
        /// must also be added there to be editable.
        /// </summary>
        private void SetVisibleColumns()
        {
            this.gridViewEquipment.SetVisbleOnly(new List<string>
            {
                ContractEquipment.FieldsName.ItemCode,
                ContractEquipment.FieldsName.ItemName,
                ContractEquipment.FieldsName.BusinessLine,
                ContractEquipment.FieldsName.InitialValue,
                ContractEquipment.FieldsName.CurrentValue,
                ContractEquipment.FieldsName.InvoicedValue,
                ContractEquipment.FieldsName.Model,
                ContractEquipment.FieldsName.SLA,
                ContractEquipment.FieldsName.SerialNumber,
                ContractEquipment.FieldsName.MachineLocation,
                ContractEquipment.FieldsName.Base,
                ContractEquipment.FieldsName.StartDate,
                ContractEquipment.FieldsName.EndDate,
                ContractEquipment.FieldsName.BillingStartDate,
                ContractEquipment.FieldsName.Status,
                ContractEquipment.FieldsName.ServiceCallNumber,
                ContractEquipment.FieldsName.SalesforceId
            });
        }

        private void SetEdtablesColumns()
        {
            this.gridViewEquipment.SetEditable(new List<string>{
                ContractEquipment.FieldsName.ItemCode,
                ContractEquipment.FieldsName.ItemName,
                ContractEquipment.FieldsName.BusinessLine,
                ContractEquipment.FieldsName.InitialValue,
                ContractEquipment.FieldsName.CurrentValue,
                ContractEquipment.FieldsName.InvoicedValue,
                ContractEquipment.FieldsName.Model,
                ContractEquipment.FieldsName.SLA,
                ContractEquipment.FieldsName.SerialNumber,
                ContractEquipment.FieldsName.MachineLocation,
                ContractEquipment.FieldsName.Base,
                ContractEquipment.FieldsName.StartDate,
                ContractEquipment.FieldsName.EndDate,
                ContractEquipment.FieldsName.BillingStartDate,
                ContractEquipment.FieldsName.Status,
                ContractEquipment.FieldsName.ServiceCallNumber,
                ContractEquipment.FieldsName.SalesforceId
            }, true);
        }


        /// <summary>
        /// Turns the ItemCode column into a linked item field with a search lookup. The query reads
        /// items (T0), inner-joins item groups (T1) on the group code, and adds the group name
        /// field. Because of the inner join, an item whose group code matches no group is never
        /// offered. Picking a row fills ItemCode and ItemName from the item's code and name.
        /// </summary>
        private void FormatItemEquipment(string companyDb)
        {
            this.gridViewEquipment.Columns[ContractEquipment.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            Item itemChoose = new Item(companyDb);
            ItemGroup itemGroup = new ItemGroup(companyDb);
            TableQuery querySearch = new TableQuery(itemChoose, true, "T0");
            TableQuery queryGroup = new TableQuery(itemGroup, false, "T1");

            querySearch.Fields.Add(itemGroup.Collumns[ItemGroup.FieldsName.ItmsGrpNam]);

            querySearch.Joins.Add(new Join(queryGroup, new WhereCollection(new QueryParam(itemChoose.Collumns[Item.FieldsName.ItmsGrpCod])
            {
                Value1Column = new QueryParam(itemGroup.Collumns[ItemGroup.FieldsName.ItmsGrpCod])
            }))
            {
                RelationShip = eJoinRelationShip.Inner
            });

            ChooseFromListHelper chooseItem = new ChooseFromListHelper(this.gridViewEquipment.Columns[ContractEquipment.FieldsName.ItemCode],
                                                                       this.gridViewEquipment.Columns[ContractEquipment.FieldsName.ItemName], querySearch, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens".i18n());

            // Only code and name are listed in the search window, even though the query also
            // returns the group name.
            chooseItem.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseItem.VisbleColumns.Add(Item.FieldsName.ItemName);

            // The picked record is applied to the row by ChooseItem_AfterTryGetRecordEquipment.
            chooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecordEquipment;

        }

        /// <summary>
        /// Shows the three money columns with six decimals. This is a display format; the stored
        /// values are not rounded.
        /// </summary>
        private void FormatEquipmentValuesToSixDecimals()
        {
            List<string> currencyColumns = new List<string>()
            {
                ContractEquipment.FieldsName.InitialValue,
                ContractEquipment.FieldsName.CurrentValue,
                ContractEquipment.FieldsName.InvoicedValue
            };

            // Given the list above, InitialValue, CurrentValue and InvoicedValue each receive the
            // "n6" format.
            currencyColumns.ForEach(column => { GridViewFormatHelper.FormatNumericColumn(this.gridViewEquipment, "n6", column); });
        }

        private void FormatSerialNumeber()
        {

            // The serial-number lookup exists only when this setting is on; otherwise SerialNumber
            // stays a plain editable column.
            if (!_setting.CreateQuerySearchingForSapStandardItemSerialNumber) return;

            SerialNumbersForItems serialNumbersForItem = DBContractOne.CreateObject<SerialNumbersForItems>();

            // This unfiltered query is only the initial one.
            // ChooseItem_BeforeTryGetRecordEquipmentSerialNumeber replaces it before each search.
            TableQuery querySearch = new TableQuery(serialNumbersForItem);

            ChooseFromListHelper chooseItem = new ChooseFromListHelper(this.gridViewEquipment.Columns[ContractEquipment.FieldsName.SerialNumber],
                                                                       this.gridViewEquipment.Columns[""], querySearch, SerialNumbersForItems.FieldsName.IntrSerial, SerialNumbersForItems.FieldsName.SuppSerial, "Procurando Número de Série".i18n());

            // The search window lists internal and supplier serials. Picking a row writes its
            // IntrSerial into the SerialNumber column.
            chooseItem.VisbleColumns.Add(SerialNumbersForItems.FieldsName.IntrSerial);
            chooseItem.VisbleColumns.Add(SerialNumbersForItems.FieldsName.SuppSerial);

            chooseItem.BeforeTryGetRecord += ChooseItem_BeforeTryGetRecordEquipmentSerialNumeber;
            chooseItem.AfterTryGetRecord += ChooseItem_AfterTryGetRecordEquipmentSerialNumeber;

        }

        /// <summary>
        /// Applies a picked item to the focused row through FillCommonEquipment. If the contract
        /// has no CardCode yet, FillClass runs. The Contains check adds a new row to Lines once,
        /// while an existing row is only updated. FillAll then refreshes the grid. Once any
        /// equipment is chosen, the contract type can no longer be changed. Any exception cancels
        /// the pick and shows its message on the status bar instead of a dialog.
        /// </summary>
        private void ChooseItem_AfterTryGetRecordEquipment(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ContractEquipment contractEquipment = this.gridViewEquipment.GetSelected<ContractEquipment>();

                string DBCompany = Program.GetCompanyDb();
                FillCommonEquipment(e, contractEquipment);

                if (string.IsNullOrEmpty(currContract.CardCode))
                    this.FillClass();

                if (!this.gridEditEquipment.Lines.Contains(contractEquipment))
                    this.gridEditEquipment.Lines.Add(contractEquipment);

                this.gridEditEquipment.FillAll();

                cboContractType.Enabled = false;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Builds a new query before every serial search and assigns it to the sending helper. The
        /// query keeps serials with Status equal to 0 whose ItemCode matches the focused row's
        /// item, so only that item's serials are offered.
        /// </summary>
        private void ChooseItem_BeforeTryGetRecordEquipmentSerialNumeber(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // If reading the focused row or building the query throws, the catch below cancels
                // the search.
                string itemCode = this.gridViewEquipment.GetSelected<ContractEquipment>().Item;
                SerialNumbersForItems serialNumbersForItem = DBContractOne.CreateObject<SerialNumbersForItems>();

                TableQuery querySearch = new TableQuery(serialNumbersForItem);

                querySearch.Where.Add(new QueryParam(serialNumbersForItem.Collumns[SerialNumbersForItems.FieldsName.Status], eCondition.Equal, 0));
                querySearch.Where.Add(new QueryParam(serialNumbersForItem.Collumns[SerialNumbersForItems.FieldsName.ItemCode], eCondition.Equal, itemCode));

                (sender as ChooseFromListHelper).Query = querySearch;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Serial-number counterpart of ChooseItem_AfterTryGetRecordEquipment. It fills the row
        /// through FillCommonEquipmentSerialNumeber, then follows the same CardCode, Contains,
        /// FillAll and contract-type steps. Any exception cancels the pick and shows its message on
        /// the status bar.
        /// </summary>
        private void ChooseItem_AfterTryGetRecordEquipmentSerialNumeber(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                ContractEquipment contractEquipment = this.gridViewEquipment.GetSelected<ContractEquipment>();

                string DBCompany = Program.GetCompanyDb();
                FillCommonEquipmentSerialNumeber(e, contractEquipment);

                if (string.IsNullOrEmpty(currContract.CardCode))
                    this.FillClass();

                if (!this.gridEditEquipment.Lines.Contains(contractEquipment))
                    this.gridEditEquipment.Lines.Add(contractEquipment);

                this.gridEditEquipment.FillAll();

                cboContractType.Enabled = false;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Loads the contract's saved equipment by currContract.Id. Each row is added to the
        /// wrapper, which FormatGridEquipment has just created empty, and the grid is refreshed
        /// once after the loop instead of once per row.
        /// </summary>
        private void setValueOnEdit()
        {
            List<ContractEquipment> gridEditEquipments = this._equipmentService.Get(currContract.Id);

            foreach (ContractEquipment equipmentEdit in gridEditEquipments)
            {
                this.gridEditEquipment.Lines.Add(equipmentEdit);
            }
            this.gridEditEquipment.FillAll();
        }

        #endregion


        /// <summary>
        /// Opens the company-source form for the current contract. CheckContractType runs first. A
        /// CompanyId equal to decimal zero counts as no company and stops with a localized message.
        /// Any exception on this path is shown through ShowMessageError.
        /// </summary>
        private void btnCntCompSource_Click(object sender, EventArgs e)
        {
            try
            {
                CheckContractType();

                var decimalResult = decimal.Zero;

                if (decimalResult.Equals(currContract.CompanyId))
                    throw new Exception("Empresa não informada no contrato".i18n());


                // The value of IsContractAdnFormEdit is passed to the form as its isAdittional
                // argument.
                bool isAdittional = this.IsContractAdnFormEdit();

                var cntCompSourceForm = new ContractCompanySources.ContractCompanySourceForm(this.currContract, isAdittional);
                cntCompSourceForm.Show();

            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
    }
}
