/*
 * Declares the classification service: reads by id or contract, lists for a contract type and
 * user, user validation, and query joins restricting contracts by classification.
 */
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Services;

public interface IClassificationService
{
    /// <summary>
    /// Returns a plain int, whereas IClassificationRepository returns a TableAdapterId for the same
    /// lookup.
    /// </summary>
    int GetClassificationIdByContractId(int contractId);
    ClassificationUserRestrictAccess GetClassificationUserRestrictAccess();
    Classification GetClassificationByContractId(int contractId);
    Classification GetClassificationById(int id);
    List<Classification> GetClassificationsBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification);
    /// <summary>
    /// Returns the same classifications as GetClassificationsBy, as a dictionary with object keys
    /// and string values.
    /// </summary>
    Dictionary<object, string> GetClassificationsDictionariesBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification);
    /// <summary>
    /// Also receives the module name along with the classification id and user code.
    /// </summary>
    void ValidateClassificationUser(int classificationId, string userCode, string moduleName);
    void AddJoinRestrictAccessByClassification(TableQuery tableQuery, Contract contract, string userCode);
    bool ExistContractLinkedAtClassification(int classificationId);
}
