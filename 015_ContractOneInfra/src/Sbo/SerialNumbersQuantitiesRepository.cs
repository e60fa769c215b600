/*
 * Finds the serial number master data record whose IntrSerial column equals the given value,
 * returning the first match or null when none is found.
 */
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.SerialNumbers;
using Obberel.DI;

namespace ContractOne.Infra.Sbo;

public class SerialNumbersQuantitiesRepository : ISerialNumbersQuantitiesRepository
{
    public SerialNumbersForItems GetSerialNumbersMasterDataByDistNumber(string intrSerial)
    {
        SerialNumbersForItems mapper = DBContractOne.CreateObject<SerialNumbersForItems>();
        TableQuery query = new TableQuery(mapper, false);

        query.Where.Add(new QueryParam(mapper.Collumns[SerialNumbersForItems.FieldsName.IntrSerial], intrSerial));

        return mapper.FillCollection<SerialNumbersForItems>(query).FirstOrDefault();
    }
}
