/*
 * Sets up four navigation groups, whose items show captions and icons and raise click handlers,
 * and lays out a top panel of read-only "n2" totals with their labels above a tab control.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI;
using Obberel.DI;
using Obberel.UI;
using ContractOne.Domain;
using ContractOne.DI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Microsoft.Extensions.DependencyInjection;
#endregion

namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
  /// <summary>
  /// Every control is dereferenced here, so all of them must already exist before this runs. The
  /// filter, contract-info and hide items are linked into both the Distrato and Retenção groups.
  /// </summary>
  private void InitializeComponentPart2()
        {
	     System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractApprovalForm));
	     DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
	     DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
	     DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
	     DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
	     DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
	     DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
	     DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
	     DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
	     DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
	     DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
	     DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
	     DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
	     DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
	     DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
	     this.navBarGroupDisagrament.Caption = "Distrato";
	     this.navBarGroupDisagrament.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingDis), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingDisagr), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalDisagr), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDisagrReproved), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllDisagr), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
	     this.navBarGroupDisagrament.Name = "navBarGroupDisagrament";
	     superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
	     toolTipTitleItem1.Text = "Distrato";
	     toolTipItem1.LeftIndent = 6;
	     toolTipItem1.Text = "Acesso de operações de distrato contratual";
	     superToolTip1.Items.Add(toolTipTitleItem1);
	     superToolTip1.Items.Add(toolTipItem1);
	     this.navBarGroupDisagrament.SuperTip = superToolTip1;

	     this.navBarItemMyPendingDis.Caption = "Meus Pendentes";
	     this.navBarItemMyPendingDis.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingDis.ImageOptions.SmallImage")));
	     this.navBarItemMyPendingDis.Name = "navBarItemMyPendingDis";
	     this.navBarItemMyPendingDis.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingDis_LinkClicked);

	     this.navBarItemPendingDisagr.Caption = "Pendentes";
	     this.navBarItemPendingDisagr.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemPendingDisagr.ImageOptions.SmallImage")));
	     this.navBarItemPendingDisagr.Name = "navBarItemPendingDisagr";
	     this.navBarItemPendingDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingDisagr_LinkClicked);

	     this.navBarItemApprovalDisagr.Caption = "Aprovados";
	     this.navBarItemApprovalDisagr.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
	     this.navBarItemApprovalDisagr.Name = "navBarItemApprovalDisagr";
	     this.navBarItemApprovalDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalDisagr_LinkClicked);

	     this.navBarItemDisagrReproved.Caption = "Reprovados";
	     this.navBarItemDisagrReproved.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
	     this.navBarItemDisagrReproved.Name = "navBarItemDisagrReproved";
	     this.navBarItemDisagrReproved.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDisagrReproved_LinkClicked);

	     this.navBarItemAllDisagr.Caption = "Todos";
	     this.navBarItemAllDisagr.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
	     this.navBarItemAllDisagr.Name = "navBarItemAllDisagr";
	     this.navBarItemAllDisagr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllDisagr_LinkClicked);

	     this.navBarGroupGuarantee.Caption = "Retenção";
	     this.navBarGroupGuarantee.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReprovedGuarante),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllGuarantee),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
	     this.navBarGroupGuarantee.Name = "navBarGroupGuarantee";
	     superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
	     toolTipTitleItem2.Text = "Retenção Técnica";
	     toolTipItem2.LeftIndent = 6;
	     toolTipItem2.Text = "Acesso a operações de retenção técnica";
	     superToolTip2.Items.Add(toolTipTitleItem2);
	     superToolTip2.Items.Add(toolTipItem2);
	     this.navBarGroupGuarantee.SuperTip = superToolTip2;

	     this.navBarItemMyPendingGuarantee.Caption = "Meus Pendentes";
	     this.navBarItemMyPendingGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingGuarantee.ImageOptions.SmallImage")));
	     this.navBarItemMyPendingGuarantee.Name = "navBarItemMyPendingGuarantee";
	     this.navBarItemMyPendingGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingGuarantee_LinkClicked);

	     this.navBarItemPendingGuarantee.Caption = "Pendentes";
	     this.navBarItemPendingGuarantee.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemPendingGuarantee.ImageOptions.SmallImage")));
	     this.navBarItemPendingGuarantee.Name = "navBarItemPendingGuarantee";
	     this.navBarItemPendingGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingGuarantee_LinkClicked);

	     this.navBarItemApprovalGuarantee.Caption = "Aprovadas";
	     this.navBarItemApprovalGuarantee.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
	     this.navBarItemApprovalGuarantee.Name = "navBarItemApprovalGuarantee";
	     this.navBarItemApprovalGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalGuarantee_LinkClicked);

	     this.navBarItemReprovedGuarante.Caption = "Reprovados";
	     this.navBarItemReprovedGuarante.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
	     this.navBarItemReprovedGuarante.Name = "navBarItemReprovedGuarante";
	     this.navBarItemReprovedGuarante.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReprovedGuarante_LinkClicked);

	     this.navBarItemAllGuarantee.Caption = "Todas";
	     this.navBarItemAllGuarantee.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
	     this.navBarItemAllGuarantee.Name = "navBarItemAllGuarantee";
	     this.navBarItemAllGuarantee.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllGuarantee_LinkClicked);

	     this.navBarGroupMeasurementDocAttach.Caption = "Documentos da Medição";
	     this.navBarGroupMeasurementDocAttach.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.barAprovalDocPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.barAprovalDocAproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.barAprovalDocRejected),
            new DevExpress.XtraNavBar.NavBarItemLink(this.barAprovalDocAll)});
	     this.navBarGroupMeasurementDocAttach.Name = "navBarGroupMeasurementDocAttach";

	     this.barAprovalDocPending.Caption = "Pendentes";
	     this.barAprovalDocPending.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("barAprovalDocPending.ImageOptions.SmallImage")));
	     this.barAprovalDocPending.Name = "barAprovalDocPending";
	     this.barAprovalDocPending.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.barAprovalDocPending_LinkPressed);

	     this.barAprovalDocAproved.Caption = "Aprovados";
	     this.barAprovalDocAproved.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
	     this.barAprovalDocAproved.Name = "barAprovalDocAproved";
	     this.barAprovalDocAproved.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.barAprovalDocAproved_LinkPressed);

	     this.barAprovalDocRejected.Caption = "Reprovados";
	     this.barAprovalDocRejected.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
	     this.barAprovalDocRejected.Name = "barAprovalDocRejected";
	     this.barAprovalDocRejected.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.barAprovalDocRejected_LinkPressed);

	     this.barAprovalDocAll.Caption = "Todos";
	     this.barAprovalDocAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
	     this.barAprovalDocAll.Name = "barAprovalDocAll";
	     this.barAprovalDocAll.LinkPressed += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.barAprovalDocAll_LinkPressed);

	     this.navBarGroupContractModification.Caption = "Alteração Contratual";
	     this.navBarGroupContractModification.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingContractModification), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingContractModification), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovedContractModification), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReprovedContractModification), new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllContractModifications) });
	     this.navBarGroupContractModification.Name = "navBarGroupContractModification";
	     toolTipTitleItem5.Text = "Alteração Contratual";
	     toolTipItem5.Text = "Acesso a operações para alteração contratual";
	     superToolTip5.Items.Add(toolTipTitleItem5);
	     superToolTip5.Items.Add(toolTipItem5);
	     this.navBarGroupContractModification.SuperTip = superToolTip5;

	     this.navBarItemMyPendingContractModification.Caption = "Meus Pendentes";
	     this.navBarItemMyPendingContractModification.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingContractModification.ImageOptions.LargeImage")));
	     this.navBarItemMyPendingContractModification.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingContractModification.ImageOptions.SmallImage")));
	     this.navBarItemMyPendingContractModification.Name = "navBarItemMyPendingContractModification";
	     this.navBarItemMyPendingContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingContractModification_LinkClicked);

	     this.navBarItemPendingContractModification.Caption = "Pendentes";
	     this.navBarItemPendingContractModification.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.hourglass17x17;
	     this.navBarItemPendingContractModification.Name = "navBarItemPendingContractModification";
	     this.navBarItemPendingContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingContractModification_LinkClicked);

	     this.navBarItemApprovedContractModification.Caption = "Aprovados";
	     this.navBarItemApprovedContractModification.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
	     this.navBarItemApprovedContractModification.Name = "navBarItemApprovedContractModification";
	     this.navBarItemApprovedContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovedContractModification_LinkClicked);

	     this.navBarItemReprovedContractModification.Caption = "Reprovados";
	     this.navBarItemReprovedContractModification.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
	     this.navBarItemReprovedContractModification.Name = "navBarItemReprovedContractModification";
	     this.navBarItemReprovedContractModification.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReprovedContractModification_LinkClicked);

	     this.navBarItemAllContractModifications.Caption = "Todos";
	     this.navBarItemAllContractModifications.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
	     this.navBarItemAllContractModifications.Name = "navBarItemAllContractModifications";
	     this.navBarItemAllContractModifications.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllContractModifications_LinkClicked);

	     this.spliContainerGeral.Dock = System.Windows.Forms.DockStyle.Fill;
	     this.spliContainerGeral.Horizontal = false;
	     this.spliContainerGeral.Location = new System.Drawing.Point(0, 0);
	     this.spliContainerGeral.Name = "spliContainerGeral";
	     this.spliContainerGeral.Panel1.Controls.Add(this.panelFilterAndContractInfo);
	     this.spliContainerGeral.Panel1.Text = "Panel1";
	     this.spliContainerGeral.Panel2.Controls.Add(this.tabControlContract);
	     this.spliContainerGeral.Panel2.Text = "Panel2";
	     this.spliContainerGeral.Size = new System.Drawing.Size(1018, 555);
	     this.spliContainerGeral.SplitterPosition = 47;
	     this.spliContainerGeral.TabIndex = 1;
	     this.spliContainerGeral.Text = "spliContainer8";

	     this.panelFilterAndContractInfo.Controls.Add(this.panelContractInfo);
	     this.panelFilterAndContractInfo.Controls.Add(this.panelFilter);
	     this.panelFilterAndContractInfo.Dock = System.Windows.Forms.DockStyle.Fill;
	     this.panelFilterAndContractInfo.Location = new System.Drawing.Point(0, 0);
	     this.panelFilterAndContractInfo.Name = "panelFilterAndContractInfo";
	     this.panelFilterAndContractInfo.Size = new System.Drawing.Size(1018, 47);
	     this.panelFilterAndContractInfo.TabIndex = 125;

	     this.panelContractInfo.Controls.Add(this.editTextDownPay);
	     this.panelContractInfo.Controls.Add(this.staticTextDownPay);
	     this.panelContractInfo.Controls.Add(this.editTextGuaranteeBalance);
	     this.panelContractInfo.Controls.Add(this.staticText1);
	     this.panelContractInfo.Controls.Add(this.staticText2);
	     this.panelContractInfo.Controls.Add(this.LinkedButtonContract);
	     this.panelContractInfo.Controls.Add(this.editTextContractValue);
	     this.panelContractInfo.Controls.Add(this.staticText70);
	     this.panelContractInfo.Controls.Add(this.staticText69);
	     this.panelContractInfo.Controls.Add(this.linkedButtonContractBalance);
	     this.panelContractInfo.Controls.Add(this.editTextContractDiscountTotal);
	     this.panelContractInfo.Controls.Add(this.staticText40);
	     this.panelContractInfo.Controls.Add(this.staticText41);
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
	     this.panelContractInfo.Size = new System.Drawing.Size(1018, 47);
	     this.panelContractInfo.TabIndex = 124;

	     // editTextDownPay
	     this.editTextDownPay.DataSourceInformation = null;
	     this.editTextDownPay.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextDownPay.Location = new System.Drawing.Point(933, 4);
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
	     this.editTextDownPay.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextDownPay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextDownPay.Properties.EditFormat.FormatString = "n2";
	     this.editTextDownPay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextDownPay.Properties.Mask.EditMask = "n2";
	     this.editTextDownPay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextDownPay.Properties.ReadOnly = true;
	     this.editTextDownPay.Size = new System.Drawing.Size(80, 17);
	     toolTipTitleItem7.Text = "Adiantamentos";
	     toolTipItem7.LeftIndent = 6;
	     toolTipItem7.Text = "Representa o valor total Adiantado.";
	     superToolTip7.Items.Add(toolTipTitleItem7);
	     superToolTip7.Items.Add(toolTipItem7);
	     this.editTextDownPay.SuperTip = superToolTip7;
	     this.editTextDownPay.TabIndex = 128;

	     // staticTextDownPay
	     this.staticTextDownPay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	     this.staticTextDownPay.ForeColor = System.Drawing.Color.Black;
	     this.staticTextDownPay.LinkedTo = this.editTextDownPay;
	     this.staticTextDownPay.Location = new System.Drawing.Point(839, 4);
	     this.staticTextDownPay.Name = "staticTextDownPay";
	     this.staticTextDownPay.Size = new System.Drawing.Size(94, 17);
	     this.staticTextDownPay.TabIndex = 129;
	     this.staticTextDownPay.Text = "Adiantamentos";

	     // editTextGuaranteeBalance
	     this.editTextGuaranteeBalance.DataSourceInformation = null;
	     this.editTextGuaranteeBalance.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextGuaranteeBalance.Location = new System.Drawing.Point(752, 4);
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
	     this.editTextGuaranteeBalance.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextGuaranteeBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextGuaranteeBalance.Properties.EditFormat.FormatString = "n2";
	     this.editTextGuaranteeBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextGuaranteeBalance.Properties.Mask.EditMask = "n2";
	     this.editTextGuaranteeBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextGuaranteeBalance.Properties.ReadOnly = true;
	     this.editTextGuaranteeBalance.Size = new System.Drawing.Size(80, 17);
	     toolTipTitleItem11.LeftIndent = 6;
	     toolTipTitleItem11.Text = "Todo o valor retido não provisionado.";
	     superToolTip11.Items.Add(toolTipTitleItem11);
	     this.editTextGuaranteeBalance.SuperTip = superToolTip11;
	     this.editTextGuaranteeBalance.TabIndex = 123;

	     // staticText1
	     this.staticText1.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText1.ForeColor = System.Drawing.Color.Blue;
	     this.staticText1.LinkedTo = null;
	     this.staticText1.Location = new System.Drawing.Point(737, 4);
	     this.staticText1.Name = "staticText1";
	     this.staticText1.Size = new System.Drawing.Size(14, 13);
	     this.staticText1.TabIndex = 125;
	     this.staticText1.Text = "+";

	     // staticText2
	     this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	     this.staticText2.ForeColor = System.Drawing.Color.Black;
	     this.staticText2.LinkedTo = this.editTextGuaranteeBalance;
	     this.staticText2.Location = new System.Drawing.Point(669, 4);
	     this.staticText2.Name = "staticText2";
	     this.staticText2.Size = new System.Drawing.Size(83, 17);
	     this.staticText2.TabIndex = 124;
	     this.staticText2.Text = "Retenções";

	     // LinkedButtonContract
	     this.LinkedButtonContract.LinkedTo = ((Obberel.UI.EditText)(null));
	     this.LinkedButtonContract.Location = new System.Drawing.Point(79, 6);
	     this.LinkedButtonContract.Name = "LinkedButtonContract";
	     this.LinkedButtonContract.Size = new System.Drawing.Size(21, 15);
	     this.LinkedButtonContract.TabIndex = 122;

	     // editTextContractValue
	     this.editTextContractValue.DataSourceInformation = null;
	     this.editTextContractValue.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextContractValue.Location = new System.Drawing.Point(584, 6);
	     this.editTextContractValue.Name = "editTextContractValue";
	     this.editTextContractValue.Properties.AllowMouseWheel = false;
	     this.editTextContractValue.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
	     this.editTextContractValue.Properties.Appearance.Options.UseFont = true;
	     this.editTextContractValue.Properties.Appearance.Options.UseTextOptions = true;
	     this.editTextContractValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
	     this.editTextContractValue.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
	     this.editTextContractValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
	     this.editTextContractValue.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
	     this.editTextContractValue.Properties.AppearanceFocused.Options.UseBackColor = true;
	     this.editTextContractValue.Properties.AppearanceFocused.Options.UseForeColor = true;
	     this.editTextContractValue.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
	     this.editTextContractValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
	     this.editTextContractValue.Properties.AutoHeight = false;
	     this.editTextContractValue.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextContractValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractValue.Properties.EditFormat.FormatString = "n2";
	     this.editTextContractValue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractValue.Properties.Mask.EditMask = "n2";
	     this.editTextContractValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextContractValue.Properties.ReadOnly = true;
	     this.editTextContractValue.Size = new System.Drawing.Size(80, 17);
	     this.editTextContractValue.TabIndex = 87;
	     this.editTextContractValue.ToolTip = "Valor total contratado";

	     // staticText70
	     this.staticText70.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText70.ForeColor = System.Drawing.Color.Blue;
	     this.staticText70.LinkedTo = null;
	     this.staticText70.Location = new System.Drawing.Point(570, 6);
	     this.staticText70.Name = "staticText70";
	     this.staticText70.Size = new System.Drawing.Size(14, 13);
	     this.staticText70.TabIndex = 109;
	     this.staticText70.Text = "+";

	     // staticText69
	     this.staticText69.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText69.ForeColor = System.Drawing.Color.Blue;
	     this.staticText69.LinkedTo = null;
	     this.staticText69.Location = new System.Drawing.Point(397, 6);
	     this.staticText69.Name = "staticText69";
	     this.staticText69.Size = new System.Drawing.Size(15, 13);
	     this.staticText69.TabIndex = 108;
	     this.staticText69.Text = "+";

	     // linkedButtonContractBalance
	     this.linkedButtonContractBalance.LinkedTo = ((Obberel.UI.EditText)(null));
	     this.linkedButtonContractBalance.Location = new System.Drawing.Point(733, 23);
	     this.linkedButtonContractBalance.Name = "linkedButtonContractBalance";
	     this.linkedButtonContractBalance.Size = new System.Drawing.Size(18, 13);
	     this.linkedButtonContractBalance.TabIndex = 107;
	     this.linkedButtonContractBalance.Text = "linkedButton1";
	     this.linkedButtonContractBalance.Click += new System.EventHandler(this.linkedButtonContractBalance_Click);

	     // editTextContractDiscountTotal
	     this.editTextContractDiscountTotal.DataSourceInformation = null;
	     this.editTextContractDiscountTotal.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextContractDiscountTotal.Location = new System.Drawing.Point(584, 25);
	     this.editTextContractDiscountTotal.Name = "editTextContractDiscountTotal";
	     this.editTextContractDiscountTotal.Properties.AllowMouseWheel = false;
	     this.editTextContractDiscountTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
	     this.editTextContractDiscountTotal.Properties.Appearance.Options.UseFont = true;
	     this.editTextContractDiscountTotal.Properties.Appearance.Options.UseTextOptions = true;
	     this.editTextContractDiscountTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
	     this.editTextContractDiscountTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractDiscountTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
	     this.editTextContractDiscountTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
	     this.editTextContractDiscountTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
	     this.editTextContractDiscountTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
	     this.editTextContractDiscountTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
	     this.editTextContractDiscountTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractDiscountTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
	     this.editTextContractDiscountTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
	     this.editTextContractDiscountTotal.Properties.AutoHeight = false;
	     this.editTextContractDiscountTotal.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextContractDiscountTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractDiscountTotal.Properties.EditFormat.FormatString = "n2";
	     this.editTextContractDiscountTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractDiscountTotal.Properties.Mask.EditMask = "n2";
	     this.editTextContractDiscountTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextContractDiscountTotal.Properties.ReadOnly = true;
	     this.editTextContractDiscountTotal.Size = new System.Drawing.Size(80, 17);
	     this.editTextContractDiscountTotal.TabIndex = 106;

	     // staticText40
	     this.staticText40.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
	     this.staticText40.LinkedTo = null;
	     this.staticText40.Location = new System.Drawing.Point(572, 25);
	     this.staticText40.Name = "staticText40";
	     this.staticText40.Size = new System.Drawing.Size(10, 13);
	     this.staticText40.TabIndex = 104;
	     this.staticText40.Text = "- ";

	     // staticText41
	     this.staticText41.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	     this.staticText41.ForeColor = System.Drawing.Color.Black;
	     this.staticText41.LinkedTo = this.editTextContractDiscountTotal;
	     this.staticText41.Location = new System.Drawing.Point(497, 25);
	     this.staticText41.Name = "staticText41";
	     this.staticText41.Size = new System.Drawing.Size(87, 17);
	     this.staticText41.TabIndex = 103;
	     this.staticText41.Text = "Descontos";

	     // editTextContractDesagreement
	     this.editTextContractDesagreement.DataSourceInformation = null;
	     this.editTextContractDesagreement.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextContractDesagreement.Location = new System.Drawing.Point(413, 25);
	     this.editTextContractDesagreement.Name = "editTextContractDesagreement";
	     this.editTextContractDesagreement.Properties.AllowMouseWheel = false;
	     this.editTextContractDesagreement.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
	     this.editTextContractDesagreement.Properties.Appearance.Options.UseFont = true;
	     this.editTextContractDesagreement.Properties.Appearance.Options.UseTextOptions = true;
	     this.editTextContractDesagreement.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
	     this.editTextContractDesagreement.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractDesagreement.Properties.AppearanceDisabled.Options.UseBackColor = true;
	     this.editTextContractDesagreement.Properties.AppearanceDisabled.Options.UseForeColor = true;
	     this.editTextContractDesagreement.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
	     this.editTextContractDesagreement.Properties.AppearanceFocused.Options.UseBackColor = true;
	     this.editTextContractDesagreement.Properties.AppearanceFocused.Options.UseForeColor = true;
	     this.editTextContractDesagreement.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractDesagreement.Properties.AppearanceReadOnly.Options.UseBackColor = true;
	     this.editTextContractDesagreement.Properties.AppearanceReadOnly.Options.UseForeColor = true;
	     this.editTextContractDesagreement.Properties.AutoHeight = false;
	     this.editTextContractDesagreement.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextContractDesagreement.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractDesagreement.Properties.EditFormat.FormatString = "n2";
	     this.editTextContractDesagreement.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractDesagreement.Properties.Mask.EditMask = "n2";
	     this.editTextContractDesagreement.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextContractDesagreement.Properties.ReadOnly = true;
	     this.editTextContractDesagreement.Size = new System.Drawing.Size(80, 17);
	     this.editTextContractDesagreement.TabIndex = 102;

	     // staticText42
	     this.staticText42.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
	     this.staticText42.LinkedTo = null;
	     this.staticText42.Location = new System.Drawing.Point(397, 26);
	     this.staticText42.Name = "staticText42";
	     this.staticText42.Size = new System.Drawing.Size(15, 13);
	     this.staticText42.TabIndex = 101;
	     this.staticText42.Text = "- ";

	     // staticText43
	     this.staticText43.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	     this.staticText43.ForeColor = System.Drawing.Color.Black;
	     this.staticText43.LinkedTo = this.editTextContractDesagreement;
	     this.staticText43.Location = new System.Drawing.Point(329, 25);
	     this.staticText43.Name = "staticText43";
	     this.staticText43.Size = new System.Drawing.Size(84, 17);
	     this.staticText43.TabIndex = 100;
	     this.staticText43.Text = "Distrato";

	     // editTextContractMsrTotal
	     this.editTextContractMsrTotal.DataSourceInformation = null;
	     this.editTextContractMsrTotal.DataType = Obberel.UI.BoDataType.SUM;
	     this.editTextContractMsrTotal.Location = new System.Drawing.Point(100, 25);
	     this.editTextContractMsrTotal.Name = "editTextContractMsrTotal";
	     this.editTextContractMsrTotal.Properties.AllowMouseWheel = false;
	     this.editTextContractMsrTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
	     this.editTextContractMsrTotal.Properties.Appearance.Options.UseFont = true;
	     this.editTextContractMsrTotal.Properties.Appearance.Options.UseTextOptions = true;
	     this.editTextContractMsrTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
	     this.editTextContractMsrTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractMsrTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
	     this.editTextContractMsrTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
	     this.editTextContractMsrTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
	     this.editTextContractMsrTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
	     this.editTextContractMsrTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
	     this.editTextContractMsrTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
	     this.editTextContractMsrTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
	     this.editTextContractMsrTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
	     this.editTextContractMsrTotal.Properties.AutoHeight = false;
	     this.editTextContractMsrTotal.Properties.DisplayFormat.FormatString = "n2";
	     this.editTextContractMsrTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractMsrTotal.Properties.EditFormat.FormatString = "n2";
	     this.editTextContractMsrTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	     this.editTextContractMsrTotal.Properties.Mask.EditMask = "n2";
	     this.editTextContractMsrTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
	     this.editTextContractMsrTotal.Properties.ReadOnly = true;
	     this.editTextContractMsrTotal.Size = new System.Drawing.Size(80, 17);
	     this.editTextContractMsrTotal.TabIndex = 99;
	     this.editTextContractMsrTotal.ToolTip = "Total de medições";

	     // staticText44
	     this.staticText44.Font = new System.Drawing.Font("Tahoma", 6.24F);
	     this.staticText44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
	     this.staticText44.LinkedTo = null;
	     this.staticText44.Location = new System.Drawing.Point(84, 26);
	     this.staticText44.Name = "staticText44";
	     this.staticText44.Size = new System.Drawing.Size(12, 13);
	     this.staticText44.TabIndex = 98;
	     this.staticText44.Text = "- ";

	     // staticText45
	     this.staticText45.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	     this.staticText45.ForeColor = System.Drawing.Color.Black;
	     this.staticText45.LinkedTo = this.editTextContractMsrTotal;
	     this.staticText45.Location = new System.Drawing.Point(7, 25);
	     this.staticText45.Name = "staticText45";
	     this.staticText45.Size = new System.Drawing.Size(93, 17);
	     this.staticText45.TabIndex = 97;
	     this.staticText45.Text = "Medições";
	}
    }
}
