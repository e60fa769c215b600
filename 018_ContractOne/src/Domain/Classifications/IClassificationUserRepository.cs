/*
 * Stores classification-user links: add, delete, list all, fetch one by classification, or list by
 * classification and user code.
 */
namespace ContractOne.Domain.Classifications
{
    public interface IClassificationUserRepository
    {
        void Add(ClassificationUser classificationUser);

        void Delete(ClassificationUser classificationUser);

        List<ClassificationUser> GetAll();

        ClassificationUser GetByClassification(int classification);

        List<ClassificationUser> GetClassificationUsers(int classification, string userCode);
    }
}
