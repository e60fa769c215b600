namespace ContractOne.Domain.Extensions;

/// <summary>
/// The domain's callers reach the common conversion by this namespace.
/// </summary>
public static class ConvertExtensions
{
    public static T To<T>(this object value) => ContractOne.Common.Extentions.ConvertExtentions.To<T>(value);
}
