/*
 * Reads the Setting, the classification access restriction, and the cancellation-reason flag.
 */
using ContractOne.DI.Settings.ClassificationsUsers;

namespace ContractOne.DI.Settings.Repositories
{
    public interface ISettingRepository
    {
        Setting Get();
        ClassificationUserRestrictAccess GetRestrictAccessClassification();
        bool InformDefaultReasonForCancellation();
    }
}
