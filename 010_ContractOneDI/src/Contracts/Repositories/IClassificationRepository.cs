/*
 * Declares reads of contract classifications: by id, by contract, and by contract type and user
 * code. It also returns TableQuery objects and checks whether any contract is linked to a
 * classification.
 */
using ContractOne.DI.Helpers;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Repositories;

public interface IClassificationRepository
{
    Classification Get(int classificationId);
    Classification GetClassificationByContractId(int contractId);
    /// <summary>
    /// Returns an AdapterHelper.TableAdapterId wrapper rather than a plain int, unlike
    /// IClassificationService.GetClassificationIdByContractId.
    /// </summary>
    AdapterHelper.TableAdapterId GetClassificationIdByContractId(int contractId);
    /// <summary>
    /// The restriction flag and the user code are passed together, as in GetClassificationsBy.
    /// </summary>
    TableQuery GetClassificationQueryBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification);
    TableQuery GetClassificationQueryByClassificationId(int classificationId);
    List<Classification> GetClassificationsBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification);
    bool ExistContractLinkedAtClassification(int classificationId);
    Classification GetClassificationById(int id);
}
