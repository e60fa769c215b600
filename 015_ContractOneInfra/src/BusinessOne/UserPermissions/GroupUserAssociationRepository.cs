/*
 * Reads GroupUserAssociation records through the base repository: all of them, or, in
 * GetGroupUserAssociation, the list whose UserId equals the given short id. DefineMappingScheme
 * adds no fluent mapping.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.UserPermissions;

public class GroupUserAssociationRepository : BaseRepository<GroupUserAssociation>, IGroupUserAssociationRepository
{
    public GroupUserAssociationRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<GroupUserAssociation> GetAll()
    {
        return GetAll(null);
    }

    public List<GroupUserAssociation> GetGroupUserAssociation(short userId)
    {
        return GetListBy(c => c.UserId == userId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
