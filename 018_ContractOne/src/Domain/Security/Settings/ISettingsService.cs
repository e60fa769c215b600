/*
 * Declares setting services: listing boolean fields, uploading the company logo from a form file
 * or removing it, and updating a time value.
 */
using ContractOne.Web.Models.Setting.FieldsSetting;

using Microsoft.AspNetCore.Http;


namespace ContractOne.Domain.Security.Settings;

public interface ISettingsService
{
    List<FieldsBooleanSettings> GetFields();

    void UploadLogoCompany(IFormFile file);

    void RemoveLogo();
    void UpdateTimeValue(Setting timeValue);
}
