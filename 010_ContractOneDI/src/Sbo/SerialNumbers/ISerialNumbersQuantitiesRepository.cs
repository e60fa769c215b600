/*
 * Returns SerialNumbersForItems master data found by a single intrSerial string.
 */
namespace ContractOne.DI.Sbo.SerialNumbers
{
    public interface ISerialNumbersQuantitiesRepository
    {
        SerialNumbersForItems GetSerialNumbersMasterDataByDistNumber(string intrSerial);
    }
}
