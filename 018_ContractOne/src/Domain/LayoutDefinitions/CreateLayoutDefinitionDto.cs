/*
 * Carries the user name, form type and view type that LayoutDefinitionService.Save checks and
 * stores a layout for.
 */
#nullable enable
namespace ContractOne.Domain.LayoutDefinitions;

public class CreateLayoutDefinitionDto
{
    public string UserName { get; set; }
    public LayoutDefinitionFormTypeEnum FormType { get; set; }

    public LayoutDefinitionViewTypeEnum ViewType { get; set; }
}
