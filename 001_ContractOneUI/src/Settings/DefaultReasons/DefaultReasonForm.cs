using System;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI.Settings.DefaultReasons;
using Obberel.UI;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings.DefaultReasons;

/// <summary>
/// One default reason: where it is offered (the place) and its text. Opened empty to add one, or
/// with a reason's id to change it.
/// </summary>
public class DefaultReasonForm : Obberel.UI.Form
{
    private readonly IDefaultReasonService _defaultReasonService;
    private readonly DefaultReason _defaultReason;
    private readonly StaticText lbPlace;
    private readonly Obberel.UI.ComboBox cboPlace;
    private readonly StaticText lbReason;
    private readonly EditText txtReason;
    private readonly Obberel.UI.Button cmdOk;
    private readonly Obberel.UI.Button cmdCancel;

    public DefaultReasonForm() : this(BoFormMode.fm_ADD_MODE, 0)
    {
    }

    public DefaultReasonForm(BoFormMode mode, int defaultReasonId)
    {
        lbPlace = new StaticText { Text = "Local", Location = new Point(12, 15), Size = new Size(80, 17), Name = "lbPlace" };
        cboPlace = new Obberel.UI.ComboBox { Location = new Point(95, 15), Size = new Size(250, 17), Name = "cboPlace" };
        lbReason = new StaticText { Text = "Motivo", Location = new Point(12, 38), Size = new Size(80, 17), Name = "lbReason" };
        txtReason = new EditText { Location = new Point(95, 38), Size = new Size(370, 17), Name = "txtReason" };
        cmdOk = new Obberel.UI.Button { Text = "OK", Location = new Point(12, 72), Size = new Size(75, 23), Name = "cmdOk" };
        cmdCancel = new Obberel.UI.Button { Text = "Cancelar", Location = new Point(93, 72), Size = new Size(75, 23), Name = "cmdCancel" };
        cmdOk.Click += cmdOk_Click;
        cmdCancel.Click += (s, e) => Close();

        SuspendLayout();
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(480, 105);
        Controls.AddRange(new Control[] { lbPlace, cboPlace, lbReason, txtReason, cmdOk, cmdCancel });
        Name = "DefaultReasonForm";
        Text = "Motivo Padrão";
        ResumeLayout(false);

        _defaultReasonService = DependencyInjection.AppContractOneKernel.Resolve<IDefaultReasonService>(this);
        foreach (var place in new Helpers.GridViewExtensionsHelper(Program.GetCompanyDb()).GetDefaultReasonPlacesExtension(DefaultReason.FieldsName.PlaceId).Value)
            cboPlace.ValidValues.Add((DefaultReasonPlaceEnum)(int)place.Key, place.Value);

        FormMode = mode;
        _defaultReason = mode == BoFormMode.fm_ADD_MODE ? new DefaultReason() : _defaultReasonService.Get(defaultReasonId);
        cboPlace.Select(_defaultReason.PlaceEnum);
        txtReason.Text = _defaultReason.Reason;
        cboPlace.Enabled = txtReason.Enabled = mode != BoFormMode.fm_VIEW_MODE;
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            if (FormMode == BoFormMode.fm_VIEW_MODE)
            {
                Close();
                return;
            }

            _defaultReason.PlaceId = (int)(DefaultReasonPlaceEnum)cboPlace.Selected.Value;
            _defaultReason.Reason = txtReason.Text;
            _defaultReasonService.ValidIfNull(_defaultReason);

            if (FormMode == BoFormMode.fm_ADD_MODE)
                _defaultReasonService.Add(_defaultReason);
            else
            {
                _defaultReasonService.ValidIfCanUpdateOrCancel(_defaultReason);
                _defaultReasonService.Update(_defaultReason);
            }

            ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            ShowMessageError(ex, false);
        }
    }
}
