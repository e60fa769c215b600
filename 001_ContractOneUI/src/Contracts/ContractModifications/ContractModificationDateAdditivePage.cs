/*
 * Manages the date section of a contract modification form by linking the form's four date editors
 * to the fields of an additive's DateConclusion object. The constructor takes the editors from the
 * main form. It then sets localized masks, makes the old dates read-only, copies the additive's
 * values into the editors, locks every editor unless the form is adding or updating, and starts
 * watching edits to the new dates. GetAdditiveToSave later writes the editors back into the
 * additive only when a new date was edited.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ContractOne.UI.Contracts.ContractModifications
{
    internal class ContractModificationDateAdditivePage
    {

        private ContractAdditive _additive;
        private ContractModificationForm _mainForm;

        private EditDateTime dtOldConslusionDate;
        private EditDateTime dtNewConclusionDate;
        private EditDateTime dtOldDateEnd;
        private EditDateTime dtNewDateEnd;

        /// <summary>
        /// Set by the first TextChanged on either new-date editor and never reset afterwards; it
        /// decides whether GetAdditiveToSave copies the editors back.
        /// </summary>
        private bool HaveNewDatesBeenChanged { get; set; }

        /// <summary>
        /// Maps DateConclusion field names to editors so that FillControls, FillClass and
        /// SetReadOnly can handle all four dates together; it is filled once by SetBinds, and a
        /// second SetBinds call would throw on the duplicate keys.
        /// </summary>
        private Dictionary<string, Control> _bindDateConclusion = new Dictionary<string, Control>();

        public ContractModificationDateAdditivePage(ContractModificationForm mainForm, ContractAdditive additive)
        {
            _mainForm = mainForm;

            dtOldConslusionDate = mainForm.dtOldConslusionDate;
            dtNewConclusionDate = mainForm.dtNewConclusionDate;
            dtOldDateEnd = mainForm.dtOldDateEnd;
            dtNewDateEnd = mainForm.dtNewDateEnd;

            _additive = additive;

            // Order matters: FormatControls builds the bindings that FillControls and SetEnable
            // read, and the TextChanged handlers are attached after the fill, so loading values
            // cannot mark the new dates as changed.
            SetAllText();
            FormatControls();
            FillControls();
            SetEnable();
            SetEvents();
        }
        private void FormatControls()
        {
            dtOldConslusionDate.ReadOnly = true;
            dtOldDateEnd.ReadOnly = true;
            SetBinds();
        }

        private void SetEvents()
        {
            dtNewConclusionDate.TextChanged += NewDates_TextChanged;
            dtNewDateEnd.TextChanged += NewDates_TextChanged;
        }

        private void NewDates_TextChanged(object sender, EventArgs e)
        {
            if (!HaveNewDatesBeenChanged)
                HaveNewDatesBeenChanged = true;
        }

        private void SetBinds()
        {
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.OldDate, dtOldConslusionDate);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.NewDate, dtNewConclusionDate);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.OldDateEnd, dtOldDateEnd);
            _bindDateConclusion.Add(ContractAdditiveDateConclusion.FieldsName.NewDateEnd, dtNewDateEnd);
        }
        private void FillControls()
        {
            _bindDateConclusion.FillControls(_additive.DateConclusion);
        }
        private void SetEnable()
        {
            // Editors stay editable only when the form is adding or updating; in any other mode
            // all four become read-only.
            if (FormHelper.IsFormAddOrUpdate(_mainForm)) return;
            _bindDateConclusion.SetReadOnly();
        }

        private void FillClass()
        {
            _bindDateConclusion.FillClass(_additive.DateConclusion);
        }

        internal ContractAdditive GetAdditiveToSave()
        {
            // Three cases: an unchanged record with no edits clears the flag; any edit sets the
            // flag and copies the editors into DateConclusion; a record in another state without
            // edits is returned untouched, keeping its current flag.
            if (_additive.StateRecord == eState.Unchanged && !HaveNewDatesBeenChanged)
                _additive.DateConclusion.HaveNewDatesBeenChanged = false;
            else if (HaveNewDatesBeenChanged)
            {
                _additive.DateConclusion.HaveNewDatesBeenChanged = true;
                FillClass();
            }
            return _additive;


        }

        private void SetAllText()
        {
            // The same culture-specific date mask is applied to all four editors.
            string _cultura = CultureInfo.CurrentCulture.Name;

            LanguageExtensionUI.SetText(_mainForm.lbDescriptionAdditiveDate);

            dtNewDateEnd.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(_cultura);
            dtOldDateEnd.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(_cultura);
            dtNewConclusionDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(_cultura);
            dtOldConslusionDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(_cultura);

        }
    }
}
