// Stand-in for the SapHanaServiceLayerClient library's Domain.B1 paths, written from its callers: the Service Layer entities and services they name.
using System.ComponentModel;

namespace SapHanaServiceLayerClient.Domain.B1
{
    /// <summary>
    /// Entity collections; the description is the Service Layer's name. PreInvoice is the draft a document with
    /// approval requests becomes.
    /// </summary>
    public enum ServiceLayerPathEntitiesEnum
    {
        [Description("Orders")] Orders,
        [Description("Quotations")] Quotations,
        [Description("Drafts")] PreInvoice,
        [Description("ApprovalTemplates")] APPROVAL_TEMPLATES,
    }

    /// <summary>
    /// Resources read whole: DRAFTS gives the first draft matching the filter, APPROVAL_TEMPLATES the list of
    /// approval templates (ApprovalTemplatesParams).
    /// </summary>
    public enum ServiceLayerPathEnum
    {
        [Description("Drafts")] DRAFTS,
        [Description("ApprovalTemplatesService_GetApprovalTemplateList")] APPROVAL_TEMPLATES,
    }
}
