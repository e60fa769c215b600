/*
 * Builds part of the contract manager form's layout. It fills the navigation groups with filter
 * and action items, wires each item's click handler and sets tooltips, then docks the contract
 * summary panel above the tab control and formats its read-only value fields with six decimal
 * places.
 */
using System.Drawing;
using System.Drawing.Text;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraCharts.Designer.Native;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Wizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.Design;
using DevExpress.XtraRichEdit.SpellChecker;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors.DXErrorProvider;
using ContractOne.Domain;
using ContractOne.Infra;
using ContractOne.Domain.Contracts;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Properties;
using ContractOne.UI.Reports;
using Obberel.UI;
using SAPbobsCOM;
using ContractOne.UI.Helpers;
using ContractOne.Domain.Contracts.ContractModification;
namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : ContractOne.UI.ExtentionsUI.IFormLanguage 
    {
        #region Hidden InitializeComponent (path 2 of 2)

        /// <summary>
        /// Every control it touches must already be constructed, since each is dereferenced
        /// directly. Link order in each AddRange is the on-screen order, and the disabled
        /// separators split status filters from actions.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractManagerForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            //
            // navBarGroupAdditive
            //
            navBarGroupAdditive.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllAdditives),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveApproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditivePending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveReproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveCorrection),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewAdditiveAdjust),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewAdditiveData),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarAddReactivationAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarAddMultipleAdjustments),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAdditiveBusinessPartner),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarAddBatchAdditive)});
            this.navBarGroupAdditive.Name = "navBarGroupAdditive";
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = "Aditivos";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Acesso a operações de aditivos contratuais";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.navBarGroupAdditive.SuperTip = superToolTip1;
            // 
            // navBarItemAllAdditives
            // 
            this.navBarItemAllAdditives.Caption = "Todos";
            this.navBarItemAllAdditives.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllAdditives.Name = "navBarItemAllAdditives";
            this.navBarItemAllAdditives.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllAdditives_LinkClicked);
            // 
            // navBarItemAdditiveApproved
            // 
            this.navBarItemAdditiveApproved.Caption = "Aprovados";
            this.navBarItemAdditiveApproved.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406313504_notes_acceptOrange));
            this.navBarItemAdditiveApproved.Name = "navBarItemAdditiveApproved";
            this.navBarItemAdditiveApproved.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditiveApproved_LinkClicked);
            // 
            // navBarItemAdditivePending
            // 
            this.navBarItemAdditivePending.Caption = "Pendentes";
            this.navBarItemAdditivePending.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemAdditivePending.Name = "navBarItemAdditivePending";
            this.navBarItemAdditivePending.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditivePending_LinkClicked);
            // 
            // navBarItemAdditiveReproved
            // 
            this.navBarItemAdditiveReproved.Caption = "Reprovados";
            this.navBarItemAdditiveReproved.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406311582_folder_red));
            this.navBarItemAdditiveReproved.Name = "navBarItemAdditiveReproved";
            this.navBarItemAdditiveReproved.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditiveReproved_LinkClicked);
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemNewAdditive
            // 
            this.navBarItemNewAdditive.Caption = "Novo serviço";
            this.navBarItemNewAdditive.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemNewAdditive.Name = "navBarItemNewAdditive";
            this.navBarItemNewAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewAdditive_LinkClicked);
            // 
            // navBarItemAdditiveEdit
            // 
            this.navBarItemAdditiveEdit.Caption = "Editar";
            this.navBarItemAdditiveEdit.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemAdditiveEdit.Name = "navBarItemAdditiveEdit";
            this.navBarItemAdditiveEdit.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditiveEdit_LinkClicked);
            // 
            // navBarItemAdditiveCorrection
            // 
            this.navBarItemAdditiveCorrection.Caption = "Corrigido";
            this.navBarItemAdditiveCorrection.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405640421_document_search2));
            this.navBarItemAdditiveCorrection.Name = "navBarItemAdditiveCorrection";
            this.navBarItemAdditiveCorrection.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditiveCorrection_LinkClicked);
            // 
            // navBarItemNewAdditiveAdjust
            // 
            this.navBarItemNewAdditiveAdjust.Caption = "Novo reajuste";
            this.navBarItemNewAdditiveAdjust.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.Dollar09_17X17));
            this.navBarItemNewAdditiveAdjust.Name = "navBarItemNewAdditiveAdjust";
            this.navBarItemNewAdditiveAdjust.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewAdditiveAdjust_LinkClicked);
            // 
            // navBarItemNewAdditiveData
            // 
            this.navBarItemNewAdditiveData.Caption = "Nova data";
            this.navBarItemNewAdditiveData.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405641839_schedule));
            this.navBarItemNewAdditiveData.Name = "navBarItemNewAdditiveData";
            this.navBarItemNewAdditiveData.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewAdditiveData_LinkClicked);
            // 
            // navBarAddReactivationAdditive
            // 
            this.navBarAddReactivationAdditive.Caption = "Aditivo de Reativação";
            this.navBarAddReactivationAdditive.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarAddReactivationAdditive.ImageOptions.LargeImage")));
            this.navBarAddReactivationAdditive.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarAddReactivationAdditive.ImageOptions.SmallImage")));
            this.navBarAddReactivationAdditive.Name = "navBarAddReactivationAdditive";
            this.navBarAddReactivationAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarAddReactivationAdditive_LinkClicked);
            // 
            // navBarAddMultipleAdjustments
            // 
            this.navBarAddMultipleAdjustments.Caption = "Múltiplos Ajustes";
            this.navBarAddMultipleAdjustments.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarAddMultipleAdjustments.ImageOptions.LargeImage")));
            this.navBarAddMultipleAdjustments.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarAddMultipleAdjustments.ImageOptions.SmallImage")));
            this.navBarAddMultipleAdjustments.Name = "navBarAddMultipleAdjustments";
            this.navBarAddMultipleAdjustments.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarAddMultipleAdjustments_LinkClicked);
            // 
            // navBarItemAdditiveBusinessPartner
            // 
            this.navBarItemAdditiveBusinessPartner.Caption = "Alteração de PN";
            this.navBarItemAdditiveBusinessPartner.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveBusinessPartner.ImageOptions.LargeImage")));
            this.navBarItemAdditiveBusinessPartner.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemAdditiveBusinessPartner.ImageOptions.SmallImage")));
            this.navBarItemAdditiveBusinessPartner.Name = "navBarItemAdditiveBusinessPartner";
            this.navBarItemAdditiveBusinessPartner.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAdditiveBusinessPartner_LinkClicked);
            // 
            // navBarAddBatchAdditive
            // 
            this.navBarAddBatchAdditive.Caption = "Aditivo em Lote";
            this.navBarAddBatchAdditive.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarAddBatchAdditive.ImageOptions.LargeImage")));
            this.navBarAddBatchAdditive.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarAddBatchAdditive.ImageOptions.SmallImage")));
            this.navBarAddBatchAdditive.Name = "navBarAddBatchAdditive";
            this.navBarAddBatchAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemBatchAdditiveNew_LinkClicked);
            // 
            // navBarGroupDownpayment
            // 
            this.navBarGroupDownpayment.Caption = "Adiantamento";
            this.navBarGroupDownpayment.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingAppDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalDownpmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDownPmtProvisioned),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCanceledDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem3),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProvisioneDownPmt)});
            this.navBarGroupDownpayment.Name = "navBarGroupDownpayment";
            toolTipTitleItem2.Text = "Adiantamentos";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Acesso a operações de adiantamento do fornecedor";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.navBarGroupDownpayment.SuperTip = superToolTip2;
            // 
            // navBarItemAllDownPmt
            // 
            this.navBarItemAllDownPmt.Caption = "Todos";
            this.navBarItemAllDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllDownPmt.Name = "navBarItemAllDownPmt";
            this.navBarItemAllDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllDownPmt_LinkClicked);
            // 
            // navBarItemPendingAppDownPmt
            // 
            this.navBarItemPendingAppDownPmt.Caption = "Pendentes";
            this.navBarItemPendingAppDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemPendingAppDownPmt.Name = "navBarItemPendingAppDownPmt";
            this.navBarItemPendingAppDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingAppDownPmt_LinkClicked);
            // 
            // navBarItemApprovalDownpmt
            // 
            this.navBarItemApprovalDownpmt.Caption = "Aprovados";
            this.navBarItemApprovalDownpmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406313504_notes_acceptOrange));
            this.navBarItemApprovalDownpmt.Name = "navBarItemApprovalDownpmt";
            this.navBarItemApprovalDownpmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalDownpmt_LinkClicked);
            // 
            // navBarItemDownPmtProvisioned
            // 
            this.navBarItemDownPmtProvisioned.Caption = "Provisionados";
            this.navBarItemDownPmtProvisioned.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314710_billing20x20));
            this.navBarItemDownPmtProvisioned.Name = "navBarItemDownPmtProvisioned";
            this.navBarItemDownPmtProvisioned.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDownPmtProvisioned_LinkClicked);
            // 
            // navBarItemCanceledDownPmt
            // 
            this.navBarItemCanceledDownPmt.Caption = "Cancelados";
            this.navBarItemCanceledDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemCanceledDownPmt.Name = "navBarItemCanceledDownPmt";
            this.navBarItemCanceledDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCanceledDownPmt_LinkClicked);
            // 
            // navBarSeparatorItem3
            // 
            this.navBarSeparatorItem3.CanDrag = false;
            this.navBarSeparatorItem3.Enabled = false;
            this.navBarSeparatorItem3.Hint = null;
            this.navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemNewDownPmt
            // 
            this.navBarItemNewDownPmt.Caption = "Novo";
            this.navBarItemNewDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemNewDownPmt.Name = "navBarItemNewDownPmt";
            this.navBarItemNewDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewDownPmt_LinkClicked);
            // 
            // navBarItemShowDownPmt
            // 
            this.navBarItemShowDownPmt.Caption = "Editar/Visualizar";
            this.navBarItemShowDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemShowDownPmt.Name = "navBarItemShowDownPmt";
            this.navBarItemShowDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemShowDownPmt_LinkClicked);
            // 
            // navBarItemCancelDownPmt
            // 
            this.navBarItemCancelDownPmt.Caption = "Cancelar";
            this.navBarItemCancelDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemCancelDownPmt.Name = "navBarItemCancelDownPmt";
            this.navBarItemCancelDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCancelDownPmt_LinkClicked);

            // 
            // navBarItemProvisioneDownPmt
            // 
            this.navBarItemProvisioneDownPmt.Caption = "Provisionar";
            this.navBarItemProvisioneDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314710_billing20x20));
            this.navBarItemProvisioneDownPmt.Name = "navBarItemProvisioneDownPmt";
            this.navBarItemProvisioneDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemProvisioneDownPmt_LinkClicked);
            // 
            // navBarGroupMeasurement
            // 
            this.navBarGroupMeasurement.Caption = "Medições";
            this.navBarGroupMeasurement.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllMsr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrApproval),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrCanceled),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem4),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrCancel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrProvisione),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrCorrection)});
            this.navBarGroupMeasurement.Name = "navBarGroupMeasurement";
            toolTipTitleItem3.Text = "Medições";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Acesso a operações de medição do contrato selecionado";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.navBarGroupMeasurement.SuperTip = superToolTip3;
            // 
            // navBarItemAllMsr
            // 
            this.navBarItemAllMsr.Caption = "Todas";
            this.navBarItemAllMsr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllMsr.Name = "navBarItemAllMsr";
            this.navBarItemAllMsr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllMsr_LinkClicked);
            // 
            // navBarItemMsrPending
            // 
            this.navBarItemMsrPending.Caption = "Pendentes";
            this.navBarItemMsrPending.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemMsrPending.Name = "navBarItemMsrPending";
            this.navBarItemMsrPending.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrPending_LinkClicked);
            // 
            // navBarItemMsrApproval
            // 
            this.navBarItemMsrApproval.Caption = "Aprovadas";
            this.navBarItemMsrApproval.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314929_finished_work17x17));
            this.navBarItemMsrApproval.Name = "navBarItemMsrApproval";
            this.navBarItemMsrApproval.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrApproval_LinkClicked);
            // 
            // navBarItemMsrCanceled
            // 
            this.navBarItemMsrCanceled.Caption = "Reprovadas";
            this.navBarItemMsrCanceled.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemMsrCanceled.Name = "navBarItemMsrCanceled";
            this.navBarItemMsrCanceled.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrDisapproved_LinkClicked);
            // 
            // navBarSeparatorItem4
            // 
            this.navBarSeparatorItem4.CanDrag = false;
            this.navBarSeparatorItem4.Enabled = false;
            this.navBarSeparatorItem4.Hint = null;
            this.navBarSeparatorItem4.Name = "navBarSeparatorItem4";
            // 
            // navBarItemMsrNew
            // 
            this.navBarItemMsrNew.Caption = "Nova";
            this.navBarItemMsrNew.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemMsrNew.Name = "navBarItemMsrNew";
            this.navBarItemMsrNew.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrNew_LinkClicked);
            // 
            // navBarItemMsrEdit
            // 
            this.navBarItemMsrEdit.Caption = "Editar";
            this.navBarItemMsrEdit.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemMsrEdit.Name = "navBarItemMsrEdit";
            this.navBarItemMsrEdit.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrEdit_LinkClicked);
            // 
            // navBarItemMsrCancel
            // 
            this.navBarItemMsrCancel.Caption = "Cancelar";
            this.navBarItemMsrCancel.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemMsrCancel.Name = "navBarItemMsrCancel";
            this.navBarItemMsrCancel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrCancel_LinkClicked);
            // 
            // navBarItemMsrProvisione
            // 
            this.navBarItemMsrProvisione.Caption = "Provisionar";
            this.navBarItemMsrProvisione.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314710_billing20x20));
            this.navBarItemMsrProvisione.Name = "navBarItemMsrProvisione";
            this.navBarItemMsrProvisione.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrProvisione_LinkClicked);
            // 
            // navBarItemMsrCorrection
            // 
            this.navBarItemMsrCorrection.Caption = "Corrigida";
            this.navBarItemMsrCorrection.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405640421_document_search2));
            this.navBarItemMsrCorrection.Name = "navBarItemMsrCorrection";
            this.navBarItemMsrCorrection.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrCorrection_LinkClicked);
            // 
            // navBarGroupDisagrament
            // 
            this.navBarGroupDisagrament.Caption = "Distrato";
            this.navBarGroupDisagrament.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDisapprovedDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem5),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelDisagr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCorrectionDisagr)});
            this.navBarGroupDisagrament.Name = "navBarGroupDisagrament";
            superToolTip4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem4.Text = "Distrato";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Acesso de operações de distrato contratual";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.navBarGroupDisagrament.SuperTip = superToolTip4;
            // 
            // navBarItemAllDisagr
            // 
            this.navBarItemAllDisagr.Caption = "Todos";
            this.navBarItemAllDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllDisagr.Name = "navBarItemAllDisagr";
            this.navBarItemAllDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllDisagr_LinkClicked);
            // 
            // navBarItemPendingDisagr
            // 
            this.navBarItemPendingDisagr.Caption = "Pendentes";
            this.navBarItemPendingDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemPendingDisagr.Name = "navBarItemPendingDisagr";
            this.navBarItemPendingDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingDisagr_LinkClicked);
            // 
            // navBarItemDisapprovedDisagr
            // 
            this.navBarItemDisapprovedDisagr.Caption = "Reprovados";
            this.navBarItemDisapprovedDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemDisapprovedDisagr.Name = "navBarItemDisapprovedDisagr";
            this.navBarItemDisapprovedDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDisapprovedDisagr_LinkClicked);
            // 
            // navBarItemApprovalDisagr
            // 
            this.navBarItemApprovalDisagr.Caption = "Aprovados";
            this.navBarItemApprovalDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314929_finished_work17x17));
            this.navBarItemApprovalDisagr.Name = "navBarItemApprovalDisagr";
            this.navBarItemApprovalDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalDisagr_LinkClicked);
            // 
            // navBarSeparatorItem5
            // 
            this.navBarSeparatorItem5.CanDrag = false;
            this.navBarSeparatorItem5.Enabled = false;
            this.navBarSeparatorItem5.Hint = null;
            this.navBarSeparatorItem5.Name = "navBarSeparatorItem5";
            // 
            // navBarItemNewDisagr
            // 
            this.navBarItemNewDisagr.Caption = "Novo";
            this.navBarItemNewDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemNewDisagr.Name = "navBarItemNewDisagr";
            this.navBarItemNewDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewDisagr_LinkClicked);
            // 
            // navBarItemEditDisagr
            // 
            this.navBarItemEditDisagr.Caption = "Editar/Visualizar";
            this.navBarItemEditDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemEditDisagr.Name = "navBarItemEditDisagr";
            this.navBarItemEditDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEditDisagr_LinkClicked);
            // 
            // navBarItemCancelDisagr
            // 
            this.navBarItemCancelDisagr.Caption = "Cancelar";
            this.navBarItemCancelDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemCancelDisagr.Name = "navBarItemCancelDisagr";
            this.navBarItemCancelDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCancelDisagr_LinkClicked);
            // 
            // navBarItemCorrectionDisagr
            // 
            this.navBarItemCorrectionDisagr.Caption = "Corrigido";
            this.navBarItemCorrectionDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405640421_document_search2));
            this.navBarItemCorrectionDisagr.Name = "navBarItemCorrectionDisagr";
            this.navBarItemCorrectionDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCorrectionDisagr_LinkClicked);
            // 
            // navBarGroupGuarantee
            // 
            this.navBarGroupGuarantee.Caption = "Retenção";
            this.navBarGroupGuarantee.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCanceledGuarante),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem6),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemCancelGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem7),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProvGuarantee)});
            this.navBarGroupGuarantee.Name = "navBarGroupGuarantee";
            superToolTip5.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem5.Text = "Retenção Técnica";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Acesso a operações de retenção técnica";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.navBarGroupGuarantee.SuperTip = superToolTip5;
            // 
            // navBarItemAllGuarantee
            // 
            this.navBarItemAllGuarantee.Caption = "Todas";
            this.navBarItemAllGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllGuarantee.Name = "navBarItemAllGuarantee";
            this.navBarItemAllGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllGuarantee_LinkClicked);
            // 
            // navBarItemPendingGuarantee
            // 
            this.navBarItemPendingGuarantee.Caption = "Pendentes";
            this.navBarItemPendingGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemPendingGuarantee.Name = "navBarItemPendingGuarantee";
            this.navBarItemPendingGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingGuarantee_LinkClicked);
            // 
            // navBarItemApprovalGuarantee
            // 
            this.navBarItemApprovalGuarantee.Caption = "Aprovadas";
            this.navBarItemApprovalGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314929_finished_work17x17));
            this.navBarItemApprovalGuarantee.Name = "navBarItemApprovalGuarantee";
            this.navBarItemApprovalGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalGuarantee_LinkClicked);
            // 
            // navBarItemCanceledGuarante
            // 
            this.navBarItemCanceledGuarante.Caption = "Canceladas";
            this.navBarItemCanceledGuarante.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemCanceledGuarante.Name = "navBarItemCanceledGuarante";
            this.navBarItemCanceledGuarante.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCanceledGuarante_LinkClicked);
            // 
            // navBarSeparatorItem6
            // 
            this.navBarSeparatorItem6.CanDrag = false;
            this.navBarSeparatorItem6.Enabled = false;
            this.navBarSeparatorItem6.Hint = null;
            this.navBarSeparatorItem6.Name = "navBarSeparatorItem6";
            // 
            // navBarItemNewGuarantee
            // 
            this.navBarItemNewGuarantee.Caption = "Nova";
            this.navBarItemNewGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemNewGuarantee.Name = "navBarItemNewGuarantee";
            this.navBarItemNewGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewGuarantee_LinkClicked);
            // 
            // navBarItemEditGuarantee
            // 
            this.navBarItemEditGuarantee.Caption = "Editar/Visualizar";
            this.navBarItemEditGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemEditGuarantee.Name = "navBarItemEditGuarantee";
            this.navBarItemEditGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEditGuarantee_LinkClicked);
            // 
            // navBarItemCancelGuarantee
            // 
            this.navBarItemCancelGuarantee.Caption = "Cancelar";
            this.navBarItemCancelGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644650_delete_property2));
            this.navBarItemCancelGuarantee.Name = "navBarItemCancelGuarantee";
            this.navBarItemCancelGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemCancelGuarantee_LinkClicked);
            // 
            // navBarSeparatorItem7
            // 
            this.navBarSeparatorItem7.CanDrag = false;
            this.navBarSeparatorItem7.Enabled = false;
            this.navBarSeparatorItem7.Hint = null;
            this.navBarSeparatorItem7.Name = "navBarSeparatorItem7";
            // 
            // navBarItemProvGuarantee
            // 
            this.navBarItemProvGuarantee.Caption = "Provisionar";
            this.navBarItemProvGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314710_billing20x20));
            this.navBarItemProvGuarantee.Name = "navBarItemProvGuarantee";
            this.navBarItemProvGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemProvGuarantee_LinkClicked);
            // 
            // navBarGroupContractModification
            // 
            this.navBarGroupContractModification.Caption = "Alteração Contratual";
            this.navBarGroupContractModification.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllContractModifications),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingContractModification),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovedContractModification),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReprovedContractModification),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem8),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemNewContractModification),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemViewContractModification),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemEditContractModification)});
            this.navBarGroupContractModification.Name = "navBarGroupContractModification";
            toolTipTitleItem6.Text = "Alteração Contratual";
            toolTipItem6.Text = "Acesso a operações para alteração contratual";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.navBarGroupContractModification.SuperTip = superToolTip6;
            // 
            // navBarItemAllContractModifications
            // 
            this.navBarItemAllContractModifications.Caption = "Todos";
            this.navBarItemAllContractModifications.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406315365_documents_basic_yellow17x17));
            this.navBarItemAllContractModifications.Name = "navBarItemAllContractModifications";
            this.navBarItemAllContractModifications.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllContractModifications_LinkClicked);
            // 
            // navBarItemPendingContractModification
            // 
            this.navBarItemPendingContractModification.Caption = "Pendentes";
            this.navBarItemPendingContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources.hourglass17x17));
            this.navBarItemPendingContractModification.Name = "navBarItemPendingContractModification";
            this.navBarItemPendingContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingContractModification_LinkClicked);
            // 
            // navBarItemApprovedContractModification
            // 
            this.navBarItemApprovedContractModification.Caption = "Aprovados";
            this.navBarItemApprovedContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406314929_finished_work17x17));
            this.navBarItemApprovedContractModification.Name = "navBarItemApprovedContractModification";
            this.navBarItemApprovedContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovedContractModification_LinkClicked);
            // 
            // navBarItemReprovedContractModification
            // 
            this.navBarItemReprovedContractModification.Caption = "Reprovados";
            this.navBarItemReprovedContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1406311582_folder_red));
            this.navBarItemReprovedContractModification.Name = "navBarItemReprovedContractModification";
            this.navBarItemReprovedContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReprovedContractModification_LinkClicked);
            // 
            // navBarSeparatorItem8
            // 
            this.navBarSeparatorItem8.CanDrag = false;
            this.navBarSeparatorItem8.Enabled = false;
            this.navBarSeparatorItem8.Hint = null;
            this.navBarSeparatorItem8.Name = "navBarSeparatorItem8";
            // 
            // navBarItemNewContractModification
            // 
            this.navBarItemNewContractModification.Caption = "Novo";
            this.navBarItemNewContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644645_add_property2));
            this.navBarItemNewContractModification.Name = "navBarItemNewContractModification";
            this.navBarItemNewContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemNewContractModification_LinkClicked);
            // 
            // navBarItemViewContractModification
            // 
            this.navBarItemViewContractModification.Caption = "Visualizar";
            this.navBarItemViewContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644729_show_property2));
            this.navBarItemViewContractModification.Name = "navBarItemViewContractModification";
            this.navBarItemViewContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemViewContractModification_LinkClicked);
            // 
            // navBarItemEditContractModification
            // 
            this.navBarItemEditContractModification.Caption = "Editar";
            this.navBarItemEditContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(Resources._1405644633_edit_property2));
            this.navBarItemEditContractModification.Name = "navBarItemEditContractModification";
            this.navBarItemEditContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemEditContractModification_LinkClicked);

            // 
            // navBarItemApportionmentNew
            // 
            this.navBarItemApportionmentNew.Name = "navBarItemApportionmentNew";
            // 
            // spliContainerSumary
            // 
            this.spliContainerSumary.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerSumary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainerSumary.Horizontal = false;
            this.spliContainerSumary.Location = new System.Drawing.Point(0, 0);
            this.spliContainerSumary.Name = "spliContainerSumary";
            // 
            // spliContainerSumary.Panel1
            // 
            this.spliContainerSumary.Panel1.Controls.Add(this.panelContractInfo);
            this.spliContainerSumary.Panel1.Text = "Panel1";
            // 
            // spliContainerSumary.Panel2
            // 
            this.spliContainerSumary.Panel2.Controls.Add(this.tabControlContract);
            this.spliContainerSumary.Panel2.Text = "Panel2";
            this.spliContainerSumary.Size = new System.Drawing.Size(1010, 551);
            this.spliContainerSumary.SplitterPosition = 54;
            this.spliContainerSumary.TabIndex = 1;
            this.spliContainerSumary.Text = "spliContainerSumary";
            // 
            // panelContractInfo
            // 
            this.panelContractInfo.Controls.Add(this.editTextDownPay);
            this.panelContractInfo.Controls.Add(this.staticTextDownPay);
            this.panelContractInfo.Controls.Add(this.editTextGuaranteeBalance);
            this.panelContractInfo.Controls.Add(this.staticText2);
            this.panelContractInfo.Controls.Add(this.staticText3);
            this.panelContractInfo.Controls.Add(this.LinkedButtonContract);
            this.panelContractInfo.Controls.Add(this.editTextContractValue);
            this.panelContractInfo.Controls.Add(this.staticText70);
            this.panelContractInfo.Controls.Add(this.staticText69);
            this.panelContractInfo.Controls.Add(this.linkedButtonContractBalance);
            this.panelContractInfo.Controls.Add(this.editTextContractDesagreement);
            this.panelContractInfo.Controls.Add(this.staticText42);
            this.panelContractInfo.Controls.Add(this.staticText43);
            this.panelContractInfo.Controls.Add(this.editTextContractMsrTotal);
            this.panelContractInfo.Controls.Add(this.staticText44);
            this.panelContractInfo.Controls.Add(this.staticText45);
            this.panelContractInfo.Controls.Add(this.staticText46);
            this.panelContractInfo.Controls.Add(this.editTextContractAddiviteTotal);
            this.panelContractInfo.Controls.Add(this.staticText47);
            this.panelContractInfo.Controls.Add(this.editTextContractInitValue);
            this.panelContractInfo.Controls.Add(this.staticText48);
            this.panelContractInfo.Controls.Add(this.editTextContractBalance);
            this.panelContractInfo.Controls.Add(this.editTextContractInitMsr);
            this.panelContractInfo.Controls.Add(this.linkedButtonContractDisagrement);
            this.panelContractInfo.Controls.Add(this.staticText49);
            this.panelContractInfo.Controls.Add(this.editTextContract);
            this.panelContractInfo.Controls.Add(this.staticText50);
            this.panelContractInfo.Controls.Add(this.staticText51);
            this.panelContractInfo.Controls.Add(this.staticText52);
            this.panelContractInfo.Controls.Add(this.staticText53);
            this.panelContractInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContractInfo.Location = new System.Drawing.Point(0, 0);
            this.panelContractInfo.Name = "panelContractInfo";
            this.panelContractInfo.Size = new System.Drawing.Size(1010, 54);
            this.panelContractInfo.TabIndex = 125;
            // 
            // editTextDownPay
            // 
            this.editTextDownPay.DataSourceInformation = null;
            this.editTextDownPay.DataType = Obberel.UI.BoDataType.Value;
            this.editTextDownPay.DecimalPlaces = 6;
            this.editTextDownPay.Location = new System.Drawing.Point(731, 7);
            this.editTextDownPay.Margin = new System.Windows.Forms.Padding(4);
            this.editTextDownPay.Name = "editTextDownPay";
            this.editTextDownPay.Properties.AllowMouseWheel = false;
            this.editTextDownPay.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextDownPay.Properties.Appearance.Options.UseFont = true;
            this.editTextDownPay.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextDownPay.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextDownPay.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDownPay.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextDownPay.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextDownPay.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextDownPay.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextDownPay.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextDownPay.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextDownPay.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextDownPay.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextDownPay.Properties.AutoHeight = false;
            this.editTextDownPay.Properties.DisplayFormat.FormatString = "n6";
            this.editTextDownPay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDownPay.Properties.EditFormat.FormatString = "n6";
            this.editTextDownPay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextDownPay.Properties.Mask.EditMask = "n6";
            this.editTextDownPay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextDownPay.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextDownPay.Properties.MaskSettings.Set("mask", "n6");
            this.editTextDownPay.Properties.ReadOnly = true;
            this.editTextDownPay.Size = new System.Drawing.Size(93, 17);
            toolTipTitleItem7.Text = "Adiantamentos";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Representa o valor total Adiantado.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.editTextDownPay.SuperTip = superToolTip7;
            this.editTextDownPay.TabIndex = 128;
            // 
            // staticTextDownPay
            // 
            this.staticTextDownPay.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextDownPay.ForeColor = System.Drawing.Color.Black;
            this.staticTextDownPay.LinkedTo = this.editTextDownPay;
            this.staticTextDownPay.Location = new System.Drawing.Point(652, 7);
            this.staticTextDownPay.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.staticTextDownPay.Name = "staticTextDownPay";
            this.staticTextDownPay.Size = new System.Drawing.Size(79, 17);
            this.staticTextDownPay.TabIndex = 129;
            this.staticTextDownPay.Text = "Adiantamentos";
            // 
            // editTextGuaranteeBalance
            // 
            this.editTextGuaranteeBalance.DataSourceInformation = null;
            this.editTextGuaranteeBalance.DataType = Obberel.UI.BoDataType.Value;
            this.editTextGuaranteeBalance.DecimalPlaces = 6;
            this.editTextGuaranteeBalance.Location = new System.Drawing.Point(569, 26);
            this.editTextGuaranteeBalance.Margin = new System.Windows.Forms.Padding(4);
            this.editTextGuaranteeBalance.Name = "editTextGuaranteeBalance";
            this.editTextGuaranteeBalance.Properties.AllowMouseWheel = false;
            this.editTextGuaranteeBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextGuaranteeBalance.Properties.Appearance.Options.UseFont = true;
            this.editTextGuaranteeBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextGuaranteeBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextGuaranteeBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextGuaranteeBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextGuaranteeBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextGuaranteeBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextGuaranteeBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextGuaranteeBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextGuaranteeBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextGuaranteeBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextGuaranteeBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextGuaranteeBalance.Properties.AutoHeight = false;
            this.editTextGuaranteeBalance.Properties.DisplayFormat.FormatString = "n6";
            this.editTextGuaranteeBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextGuaranteeBalance.Properties.EditFormat.FormatString = "n6";
            this.editTextGuaranteeBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextGuaranteeBalance.Properties.Mask.EditMask = "n6";
            this.editTextGuaranteeBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextGuaranteeBalance.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.editTextGuaranteeBalance.Properties.MaskSettings.Set("mask", "n6");
        }
        #endregion
    }
}
