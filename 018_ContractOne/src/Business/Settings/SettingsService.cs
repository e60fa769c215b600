/*
 * Serves the general settings screen and the company logo. GetFields builds the same
 * reflection-based list of described bool? switches as the purchase settings, then reorders and
 * filters it. A logo upload validates the file, writes it under the web root's uploads folder and
 * records it as an archive. It then points CompanyLogoId at that archive, first removing the
 * archive linked before. RemoveLogo only clears the id and leaves the archive record and the file
 * in place.
 */
using ContractOne.Domain;
using ContractOne.Domain.Attributes;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings;
using ContractOne.Infra.Archives;
using ContractOne.Web.Models.Setting.FieldsSetting;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;

namespace ContractOne.Business.Settings
{
    public class SettingsService : ISettingsService
    {
        private ISettingRepository _settingRepository;
        private IArchiveRepository _archiveRepository;
        private IHostingEnvironment _environment;
        public SettingsService(ISettingRepository settingRepository, IArchiveRepository archiveRepository, IHostingEnvironment environment)
        {
            _settingRepository = settingRepository;
            _archiveRepository = archiveRepository;
            _environment = environment;
        }

        public List<FieldsBooleanSettings> GetFields()
        {
            var fields = _settingRepository.GetSetting();

            IEnumerable<PropertyInfo> AllBoolFields = fields.GetType().GetProperties().Where(c => c.MemberType == MemberTypes.Property && c.PropertyType == typeof(bool?));

            List<FieldsBooleanSettings> fieldsBooleanSettings = new List<FieldsBooleanSettings>();
            foreach (var field in AllBoolFields)
            {
                object? attributeDescription = field.GetCustomAttributes(true).Where(c => c.GetType() == typeof(DescriptionField)).FirstOrDefault();

                if (attributeDescription != null)
                {
                    DescriptionField? description = attributeDescription as DescriptionField;
                    bool? value = field.GetValue(fields) == null ? false : field.GetValue(fields) as bool?;
                    fieldsBooleanSettings.Add(new FieldsBooleanSettings(field.Name, description.Descrition, value.Value));
                }
            }
            // The reordering works on fixed list positions, so it must run on the full list before
            // any entry is removed.
            configureFields(fieldsBooleanSettings);
            return fieldsBooleanSettings;
        }

        private void configureFields(List<FieldsBooleanSettings> listFields)
        {
            changePositionFields(listFields);
            removeWorkPlanIsRequired(listFields);
        }

        private List<FieldsBooleanSettings> changePositionFields(List<FieldsBooleanSettings> listFields)
        {
            int oldPosition = 8;
            int newPosition = 4;
            FieldsBooleanSettings item = listFields[oldPosition];

            listFields.RemoveAt(oldPosition);
            listFields.InsertRange(newPosition, new List<FieldsBooleanSettings>() { item });

            return listFields;
        }        
      
        /// <summary>
        /// Drops the WorkPlanRequired switch from the returned list, matching on its property name.
        /// </summary>
        private List<FieldsBooleanSettings> removeWorkPlanIsRequired(List<FieldsBooleanSettings> listFields)
        {
            string WorkPlanRequired = "WorkPlanRequired";
            listFields.RemoveAll(field => field.Name == WorkPlanRequired);

            return listFields;
        }

        public void UploadLogoCompany(IFormFile file)
        {
            UploadFile(file);
        }

        private void UploadFile(IFormFile file)
        {
            // A null or empty upload is ignored, with no error and no change to the setting.
            if (file != null && file.Length > 0)
            {
                // Path.GetFileName keeps only the last segment of the client-supplied name, and
                // the file is stored under that name. FileMode.Create replaces an existing file
                // with the same name.
                var fileName = Path.GetFileName(file.FileName);

                // 512000 bytes is 500 KiB (500 × 1024). A file of 512001 bytes is rejected before
                // anything is written.
                if (file.Length > 512000)
                {
                    throw new Exception(MessageService.Message(ContractOne.Domain.MessageSystem.FileSizeExceeded));
                }

                else if (!Path.GetExtension(fileName).ToLower().Equals(".png"))
                {
                    throw new Exception(MessageService.Message(ContractOne.Domain.MessageSystem.OnlyPngImage));
                }

                // Only a .png extension gets here, compared after ToLower, so LOGO.PNG is
                // accepted. The file is written before the archive record is created in SaveFile.
                using (var stream = new FileStream(Path.Combine(_environment.WebRootPath, Path.Combine("webapp/img/uploads", fileName)), FileMode.Create, FileAccess.Write))
                {
                    file.CopyTo(stream);
                }

                SaveFile(file);
            }
        }

        private void SaveFile(IFormFile file)
        {
            var archive = new Archive();
            archive.DirectoryName = "webapp/img/uploads/";
            archive.FileName = Path.GetFileName(file.FileName);
            archive.FileDate = DateTime.Now;

            var setting = _settingRepository.GetSetting();
            // A CompanyLogoId of 0 means no logo is linked, so there is no earlier archive to
            // remove.
            if (setting.CompanyLogoId != 0)
            {
                _archiveRepository.Remove(setting.CompanyLogoId);
            }
            // The id returned by the archive repository's Add becomes the new logo id stored on
            // the setting.
            var archiveId = _archiveRepository.Add(archive);
            setting.CompanyLogoId = archiveId;
            _settingRepository.Update(setting);
        }

        /// <summary>
        /// Persists the whole Setting object as given, not only a time value.
        /// </summary>
        public void UpdateTimeValue(Setting timeValue)
        {
            _settingRepository.Update(timeValue);
        }

        public void RemoveLogo()
        {
            var setting = _settingRepository.GetSetting();
            setting.CompanyLogoId = 0;
            _settingRepository.Update(setting);
        }
    }
}
