/*
 * Holds the user, view type and form type that select a layout definition. LayoutDefinitionService
 * rejects None types and blank users.
 */
#nullable enable
namespace ContractOne.Domain.LayoutDefinitions;

public class LayoutDefinitionQueryParam
{
    public string UserName { get; set; }
    public LayoutDefinitionViewTypeEnum ViewType { get; set; }
    public LayoutDefinitionFormTypeEnum FormType { get; set; }
}
