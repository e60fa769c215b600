using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationIrrfBaseValue : Obberel.UI.Form
    {
        #region Atributos / Propriedades

        private readonly int _distributionCalculationIrrfBaseId;
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();
        private readonly IDistributionCalculationService _distributionCalculationService;

        //Outros
        private Obberel.UI.Button cmdOk;
        private EditText txtCnpjRoot;
        private StaticText lblContractNumber;
        private StaticText staticText1;
        private EditText txtIncomeValue;
        private StaticText staticText2;
        private EditText txtIrrfBaseValue;
        private StaticText staticText3;
        private EditText txtIrrfRate;
        private StaticText staticText4;
        private EditText txtIrrfAmount;
        private StaticText staticText5;
        private EditText txtIrrfDeductions;
        private StaticText staticText6;
        private EditText txtNetValue;
        private System.Windows.Forms.GroupBox gbBeneficiary;
        private Obberel.UI.DataGrid grdDistReleaseBeneficiary;
        private GridView viewDistReleaseBeneficiary;
        #endregion

        #region Construtores
        public DistributionCalculationIrrfBaseValue(int distributionCalculationIrrfBaseId)
        {
            try
            {
                InitializeComponent();
                Obberel.UI.Permissions.Permission.HasPermission(
                    Security.DistributionInvestorCalculationCalculateIrrf,
                    Obberel.DI.B1.UserPermissions.PermissionType.Update,
                    true);

                _distributionCalculationIrrfBaseId = distributionCalculationIrrfBaseId;
                _distributionCalculationService = DependencyInjection.AppContractOneKernel.Resolve<IDistributionCalculationService>(this);

                FormatControls();
                FillControls();
                SetAllText();
            }
            catch (Exception err)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(err.Message, BoMessageTime.Long, BoStatusBarMessageType.smt_Error);
            }
        }

        private void FormatControls()
        {
            FormatGrid();

            SetBinds();
        }

        private void SetBinds()
        {
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.CnpjRoot, txtCnpjRoot);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IncomeValue, txtIncomeValue);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IrrfBaseValue, txtIrrfBaseValue);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IrrfRate, txtIrrfRate);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IrrfAmount, txtIrrfAmount);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IrrfDeductions, txtIrrfDeductions);
            _binds.Add(DistributionCalculationIrrfBase.FieldsName.IrrfNetValue, txtNetValue);
        }

        private void FormatGrid()
        {
            var fields = Factory.DBContractOne.CreateObject<DistributionCalculationBeneficiary>().Collumns;

            var visibleColumns = new List<string>() {
                DistributionCalculationBeneficiary.FieldsName.PropertyCode,
                DistributionCalculationBeneficiary.FieldsName.PropertyName,
                DistributionCalculationBeneficiary.FieldsName.PropertyPercent,
                DistributionCalculationBeneficiary.FieldsName.PropertyValue,
                DistributionCalculationBeneficiary.FieldsName.BeneficiaryCode,
                DistributionCalculationBeneficiary.FieldsName.BeneficiaryName,
                DistributionCalculationBeneficiary.FieldsName.BenefIsPhysicalPerson,
                DistributionCalculationBeneficiary.FieldsName.BeneficiaryPercent,
                DistributionCalculationBeneficiary.FieldsName.BeneficiaryValue,
                DistributionCalculationBeneficiary.FieldsName.FixedMinimumRent,
                DistributionCalculationBeneficiary.FieldsName.ReserveFundValue,
                DistributionCalculationBeneficiary.FieldsName.IrrfBaseValue,
                DistributionCalculationBeneficiary.FieldsName.IrrfExemptAmount,
                DistributionCalculationBeneficiary.FieldsName.IrrfRate,
                DistributionCalculationBeneficiary.FieldsName.IrrfAmount,
                DistributionCalculationBeneficiary.FieldsName.DeductionsValue,
                DistributionCalculationBeneficiary.FieldsName.NetValue,
                DistributionCalculationBeneficiary.FieldsName.DateChange,
                DistributionCalculationBeneficiary.FieldsName.UserChange
            };

            var viewVisibleColumn = new TableAdapterFieldCollection();
            fields.ForEach(f =>
            {
                if (visibleColumns.Contains(f.Name)) viewVisibleColumn.Add(f);
            });

            viewDistReleaseBeneficiary.Columns.Clear();
            viewDistReleaseBeneficiary.FormatGrid(viewVisibleColumn);

            viewDistReleaseBeneficiary.Columns[DistributionCalculationBeneficiary.FieldsName.DateChange].ComoDataHora();
            viewDistReleaseBeneficiary.Columns[DistributionCalculationBeneficiary.FieldsName.PropertyCode].ComoSetaLaranja(BoLinkedObject.oBusinessPartners);
            viewDistReleaseBeneficiary.Columns[DistributionCalculationBeneficiary.FieldsName.BeneficiaryCode].ComoSetaLaranja(BoLinkedObject.oBusinessPartners);
        }

        #endregion

        #region Metodos

        private void FillControls()
        {
            var distributionCalculationIrrfBase = Factory.DBContractOne.GetByKey<DistributionCalculationIrrfBase>(_distributionCalculationIrrfBaseId);
            _binds.FillControls(distributionCalculationIrrfBase);

            var distributionCalculationBeneficiary = _distributionCalculationService.GetDistributionCalculationBeneficiaryByBaseIrrf(distributionCalculationIrrfBase.Id);

            viewDistReleaseBeneficiary.GridControl.DataSource = distributionCalculationBeneficiary;
            viewDistReleaseBeneficiary.BestFitColumns();

        }

        #endregion

        #region Eventos

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception err)
            {
                ShowMessageError(err);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        //Linguagem
        private void SetAllText()
        {
            this.SetText();
            lblContractNumber.SetText();
            staticText1.SetText();
            staticText4.SetText();
            staticText2.SetText();
            staticText3.SetText();
            staticText5.SetText();
            staticText6.SetText();
            gbBeneficiary.SetText();
            cmdOk.SetText();

        }


        #endregion
    }
}
