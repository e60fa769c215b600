using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.Domain.Settings;
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Controls.Permission;
using Obberel.UI.Helpers.Extentions;
using System.Windows.Forms;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationFormList : Obberel.UI.Form
    {
    }
}
