/*
 * Four display formats, numbered zero to three in declared order: text, email, currency, quantity.
 */
namespace ContractOne.UI.FormHelpers;

public enum Format
{
    Text,
    Email,
    Currency,
    Quantity,
}
