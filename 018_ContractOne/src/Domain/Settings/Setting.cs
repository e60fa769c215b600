// Callers in the business layer know it as ContractOne.Domain.Security.Settings.Setting: one class.
global using Setting = ContractOne.Domain.Settings.Setting;

using ContractOne.Domain.Attributes;

namespace ContractOne.Domain.Settings
{
    /// <summary>
    /// The add-on's settings record (one row of the Setting table), as the domain services read it.
    /// </summary>
    public class Setting : ContractOne.Domain.Security.Settings.ISetting
    {
        /// <summary>
        /// These flags are plain auto-properties with no logic. A fresh instance has every
        /// non-nullable bool false, every int 0 and every string null until the row's values are
        /// assigned.
        /// </summary>
        public bool ActivateContractWhenApproving { get; set; }
        public bool ActivateCustomerCntWhenApproving { get; set; }
        public bool AddDestinationDocumentOnApprove { get; set; }
        public bool AllowChangeTaxesApproveMeasurement { get; set; }
        public bool AlwaysUseGroupNumFromMsr { get; set; }
        public bool BillingSystemCurrency { get; set; }
        public bool ChangeCenterCostInMensurement { get; set; }
        public bool CheckIfExistInvoiceWhenBill { get; set; }
        public bool CloseCntWhenAddConclusionDisag { get; set; }
        public bool CloseContractsWithBalance { get; set; }
        public bool ClosePurchaseOrdersWhenClosingContract { get; set; }
        public bool CloseSalesOrdersWhenClosingContract { get; set; }
        /// <summary>
        /// An int id that stays 0 until set, so callers cannot tell "no logo" from an unassigned
        /// value by this property alone.
        /// </summary>
        public int CompanyLogoId { get; set; }
        public bool ConsiderBillingDateOnBilling { get; set; }
        public bool ConsiderBillingDateOnBillingSupplier { get; set; }
        public bool ConsiderCalculatedQuantityWhenReleasing { get; set; }
        public bool ConsiderCntInGroupInvoice { get; set; }
        public bool ConsiderContractGroupingParameter { get; set; }
        public bool ConsiderContractPaymentMethodOnRelease { get; set; }
        public bool ConsiderDueDateOnReleaseInstGroup { get; set; }
        public bool ConsiderParameterReleaseInstallment { get; set; }
        public bool ContractForceDisapprovalReason { get; set; }
        public bool AdditiveForceDisapprovalReason { get; set; }
        public bool DownPayForceDisapprovalReason { get; set; }
        public bool DisagreementForceDisapprovalReason { get; set; }
        public bool MsrForceDisapprovalReason { get; set; }
        /// <summary>
        /// Nullable with no DescriptionField attribute, unlike the other bool? flags here. It still
        /// has three states, so a reader must decide what null means, for example with ?? false.
        /// </summary>
        public bool? ReleaseDeliveryWhenApprovingContract { get; set; }
        /// <summary>
        /// This is a free string that is null until set. CustomerUsageName, SupplierUsageName,
        /// UsageOfFreightName and FreightItemName are all compared or used as stored, with no
        /// trimming here.
        /// </summary>
        public string CustomerUsageName { get; set; }
        public bool DateDeliveryByLeadTime { get; set; }
        /// <summary>
        /// Like DimensionProject this is a bare int with no range check in this class; 0 is what an
        /// unset instance holds.
        /// </summary>
        public int DimensionForBudgetPlanIntegration { get; set; }
        /// <summary>
        /// The number of the dimension (1 to 5) that carries the project; 0 when none is set.
        /// </summary>
        public int DimensionProject { get; set; }
        public bool EditMeasurementDiscountLine { get; set; }
        public bool EnableAutomaticAlternativeNumber { get; set; }
        public bool EnableContract { get; set; }
        /// <summary>
        /// DescriptionField links this flag to a MessageSystem entry. Being bool?, it has a third
        /// state (null) besides true and false, so every caller has to handle null.
        /// </summary>
        [DescriptionField(MessageSystem.EnableCostCenterInDocuments)]
        public bool? EnableCostCenterInDocument { get; set; }
        public bool EnableScriptApproval { get; set; }
        public bool ExtendToBillingDate { get; set; }
        public string FreightItemName { get; set; }
        public bool GeneratePurchaseOrderWhenAprovingMsr { get; set; }
        public bool GroupApportionmentItem { get; set; }
        public bool GroupInvoiceByCustomer { get; set; }
        public bool GuaranteeForceDisapprovalReason { get; set; }
        public string GuaranteeTaxDefaultName { get; set; }
        /// <summary>
        /// The record's int key; 0 on a new instance that has not been loaded.
        /// </summary>
        public int Id { get; set; }
        public bool IsBrCompany { get; set; }
        /// <summary>
        /// No lower bound is enforced here, so a negative or zero count is stored as given.
        /// </summary>
        public int MiniumDaysToRequest { get; set; }
        public bool NotCloseContractPendingDocLinked { get; set; }
        [DescriptionField(MessageSystem.ProjectRequired)]
        public bool? ProjectRequired { get; set; }
        public bool ReleaseDeliveryWhenApprovingAdditive { get; set; }
        public bool ReleaseServWhenActiveCustomerContract { get; set; }
        public bool ReleaseServWhenActiveProviderContract { get; set; }
        public bool ReleaseServWhenApprovedCustomerAdditive { get; set; }
        public bool ReleaseServWhenApprovedProviderAdditive { get; set; }
        public bool RestrictAccessByClassification { get; set; }
        public bool RestrictAdditiveByClassification { get; set; }
        public bool RestrictApprovalByClassification { get; set; }
        public bool RestrictCntModificationByClassification { get; set; }
        public bool RestrictContractByClassification { get; set; }
        public bool RestrictDisagreementByClassification { get; set; }
        public bool RestrictDownPaymentByClassification { get; set; }
        public bool RestrictGuaranteeByClassification { get; set; }
        public bool RestrictMeasurementByClassification { get; set; }
        public bool SapMultiBranchEnabled { get; set; }
        /// <summary>
        /// SaveServiceLayerPayload, ServiceLayerPayloadPath and UseServiceLayer have the same names
        /// and types as in ServiceLayerSetting. There, ValidatePath checks the path only while
        /// UseServiceLayer is true.
        /// </summary>
        public bool SaveServiceLayerPayload { get; set; }
        public string ServiceLayerPayloadPath { get; set; }
        public string SupplierUsageName { get; set; }
        public bool UpdateRemarksOnOrderWhenBill { get; set; }
        public string UsageOfFreightName { get; set; }
        public bool UseBlockingCenterCost { get; set; }
        public bool UseDflWhsBranch { get; set; }
        public bool UseDocNumberSerieWhenAllowOrder { get; set; }
        public bool UseGroupNumFromMeasurement { get; set; }
        public bool UseMsrDateAddAsPurchaseOrderDocDate { get; set; }
        public bool UsePartnerFromMsrToCreatSalesDocMark { get; set; }
        /// <summary>
        /// When this is false, ServiceLayerSetting.ValidatePath returns at once, so an empty or
        /// missing payload path is then accepted.
        /// </summary>
        public bool UseServiceLayer { get; set; }
        public bool UseTaxLogon { get; set; }
        public bool UseUnitContratSale { get; set; }
        [DescriptionField(MessageSystem.UserViewOnlyOwnDocuments)]
        public bool? UserViewOnlyOwnDocuments { get; set; }
        [DescriptionField(MessageSystem.AllowApproverViewReqAndApprovedDoc)]
        public bool? AllowApproverViewReqAndApprovedDoc { get; set; }
        /// <summary>
        /// These thresholds are decimal, which holds base-10 fractions such as 0.01 exactly where
        /// double would not. Both are 0 until set, so a comparison against them sees zero on a
        /// fresh instance.
        /// </summary>
        public decimal ValueToConsiderLowOfDecimalBalance { get; set; }
        public decimal ValueToConsiderLowOfDecimalQuantity { get; set; }
        /// <summary>
        /// A warehouse code kept as a string, null until set.
        /// </summary>
        public string WhsCodeDefault { get; set; }
        [DescriptionField(MessageSystem.WorkPlanRequired)]
        public bool? WorkPlanRequired { get; set; }
        [DescriptionField(MessageSystem.EnableUsageMarketingDocuments)]
        public bool? EnableUsageMarketingDocuments { get; set; }
        [DescriptionField(MessageSystem.AllowEditPurchaseRequestAndOrderApproved)]
        public bool? AllowEditPurchaseRequestAndOrderApproved { get; set; }
        [DescriptionField(MessageSystem.AllowCancelPendingPurchaseOrder)]
        public bool? AllowCancelPendingPurchaseOrder { get; set; }
        [DescriptionField(MessageSystem.AllowCancelPendingPurchaseRequester)]
        public bool? AllowCancelPendingPurchaseRequester { get; set; }
    }
}
