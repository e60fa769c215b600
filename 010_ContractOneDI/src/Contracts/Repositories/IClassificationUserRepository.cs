/*
 * Declares access to classification users, their access restriction setting, and a join that
 * limits a contract query by classification for a user.
 */
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Repositories;

public interface IClassificationUserRepository
{
    List<ClassificationUser> GetClassificationUsers(int classificationId, string userCode);
    /// <summary>
    /// Modifies the passed TableQuery in place, because it returns void.
    /// </summary>
    void AddJoinRestrictAccessByClassification(TableQuery tableQuery, Contract contract, string userCode);
    ClassificationUserRestrictAccess GetClassificationUserRestrictAccess();
}
