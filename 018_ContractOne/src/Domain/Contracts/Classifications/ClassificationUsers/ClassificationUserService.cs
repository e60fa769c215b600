/*
 * Enforces the measurement restriction by classification. When the setting
 * RestrictMeasurementByClassification is on, the connected user's name must be registered for the
 * contract's classification. The check returns quietly when the setting is off or the repository
 * reports a match. Otherwise the classification is loaded only to put its name into a
 * ClassificationUserWithoutPermissionException, so a classification id that does not exist raises
 * ClassificationNotFoundException instead.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

public class ClassificationUserService : IClassificationUserService
{
    /// <summary>
    /// Module name that fills the first placeholder of the permission message.
    /// </summary>
    private const  string MeasurementModuleName = "medições";

    private readonly IConnectedUser _connectedUser;
    private readonly ISettingService _settingService;
    private readonly IClassificationService _classificationService;
    private readonly IClassificationUserRepository _classificationUserRepository;

    public ClassificationUserService(
        IConnectedUser connectedUser,
        ISettingService settingService,
        IClassificationService classificationService, 
        IClassificationUserRepository classificationUserRepository)
    {
        _connectedUser = connectedUser;
        _settingService = settingService;
        _classificationService = classificationService;
        _classificationUserRepository = classificationUserRepository;
    }

    public void ValidateMeasurementClassificationUser(Contract contract)
    {
        if (!_settingService.Get().RestrictMeasurementByClassification) return;
        if (_classificationUserRepository.Exists(contract.ClassificationId, _connectedUser.UserName)) return;
        
        var classification = _classificationService.Get(contract.ClassificationId);
        throw new ClassificationUserWithoutPermissionException(MeasurementModuleName, classification.Name);    
    }
}
