/*
 * Exposes the purchase settings as a flat list of named yes/no switches and writes such a list
 * back. Reading uses reflection over the settings object: each bool? property that carries a
 * DescriptionField attribute becomes one entry. That entry holds the property name, the
 * attribute's description text and the property's value. An update passes the list to the
 * repository as it is, after refusing an empty one.
 */
using ContractOne.Domain;
using ContractOne.Domain.Attributes;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings;
using ContractOne.Web.Models.Setting.FieldsSetting;
using System.Reflection;
using MessageSystem = ContractOne.Domain.MessageSystem;
using MessageService = ContractOne.Domain.MessageService;

namespace ContractOne.Business.Settings
{
    public class PurchaseSettingsService : IPurchaseSettingsService
    {
        private readonly IPurchaseSettingsRepository _purchaseSettingsRepository;
        public PurchaseSettingsService(IPurchaseSettingsRepository purchaseSettingsRepository)
        {
            _purchaseSettingsRepository = purchaseSettingsRepository;
        }

        public List<FieldsBooleanSettings> GetAllFieldsPurchaseSettings()
        {
            var fieldsPurchaseSettings = _purchaseSettingsRepository.GetSettings();

            // Only properties declared exactly as bool? are picked; a plain bool property or any
            // other type is ignored.
            IEnumerable<PropertyInfo> allBoolFields = fieldsPurchaseSettings.GetType().GetProperties().Where(c => c.MemberType == MemberTypes.Property && c.PropertyType == typeof(bool?));

            List<FieldsBooleanSettings> fieldsBooleanSettings = new List<FieldsBooleanSettings>();
            foreach (var field in allBoolFields)
            {
                object? attributeDescription = field.GetCustomAttributes(true).Where(c => c.GetType() == typeof(DescriptionField)).FirstOrDefault();

                // Properties without a DescriptionField attribute are skipped. A switch appears in
                // the list only with both the bool? type and the attribute.
                if (attributeDescription != null)
                {
                    DescriptionField? description = attributeDescription as DescriptionField;
                    // A null value is listed as false, so an unset switch and one stored as false
                    // look the same.
                    bool? value = field.GetValue(fieldsPurchaseSettings) == null ? false : field.GetValue(fieldsPurchaseSettings) as bool?;
                    fieldsBooleanSettings.Add(new FieldsBooleanSettings(field.Name, description.Descrition, value.Value));
                }
            }

            return fieldsBooleanSettings;
        }

        public void Update(List<FieldsBooleanSettings> fieldsBooleanSettings)
        {
            if (fieldsBooleanSettings.Count == 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));
            }

            _purchaseSettingsRepository.Update(fieldsBooleanSettings);
        }
    }
}
