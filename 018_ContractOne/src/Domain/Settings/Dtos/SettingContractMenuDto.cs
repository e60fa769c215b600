/*
 * Carries one flag, used by the contract menu, that says whether billing calculation is on.
 */
namespace ContractOne.Domain.Settings.Dtos;

public class SettingContractMenuDto
{
    public bool UseBillingCalculation { get; set; }
}
