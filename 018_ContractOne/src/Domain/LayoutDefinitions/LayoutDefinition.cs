/*
 * Maps one row of IV_C1_LayoutDefinition that ties a user, form type and view type to an archive
 * row through ArchiveId. Both types are stored as ints and read or written through unmapped enum
 * wrappers that cast in each direction.
 */
using System;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.LayoutDefinitions;

[Table(Name = "IV_C1_LayoutDefinition")]
public class LayoutDefinition
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ArchiveId { get; set; }
    [Column] public DateTime CreatedAt { get; set; }
    [Column] public string UserName { get; set; }
    [Column] public int FormType { get; private set; }
    [Column] public int ViewType { get; private set; }

    [NotColumn]
    public LayoutDefinitionFormTypeEnum FormTypeEnum
    {
        get => (LayoutDefinitionFormTypeEnum)FormType;
        set => FormType = (int)value;
    }
    [NotColumn]
    public LayoutDefinitionViewTypeEnum ViewTypeEnum
    {
        get => (LayoutDefinitionViewTypeEnum)ViewType;
        set => ViewType = (int)value;
    }

    /// <summary>
    /// The checks run in order and throw on the first failure. IsDefined comes first, so an int
    /// outside the enum, such as 99, gives InvalidFormTypeException rather than reaching the None
    /// test. ArchiveId must be above zero, so the archive has to exist before this passes.
    /// </summary>
    public void Validate() {
        if (!Enum.IsDefined(typeof(LayoutDefinitionFormTypeEnum), FormType))
            throw new InvalidFormTypeException();
        if (!Enum.IsDefined(typeof(LayoutDefinitionViewTypeEnum), ViewType))
            throw new InvalidViewTypeException();
        if(FormTypeEnum == LayoutDefinitionFormTypeEnum.None)
            throw new UndefinedFormTypeException();
        if(ViewTypeEnum == LayoutDefinitionViewTypeEnum.None)
            throw new UndefinedViewTypeException();
        if (string.IsNullOrWhiteSpace(UserName))
            throw new InvalidUserException();
        if(ArchiveId <= 0)
            throw new InvalidArchiveException();
    }
}
