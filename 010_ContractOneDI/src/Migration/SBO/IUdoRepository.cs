/*
 * Checks, adds and deletes a UDO by code, and updates its form from SRF XML.
 */
using SAPbobsCOM;

namespace ContractOne.DI.Migration.SBO;

public interface IUdoRepository
{
    bool Exists(string codeForUdo);

    void Add(Udo userField, Company company);

    void DeleteUdo(string codeForUdo);

    void UpdateFormSrf(string codeForUdo, string xmlFormSrf);
}
