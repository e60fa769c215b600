/*
 * Declares checking, adding and deleting a Udo by code, and updating its form XML.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public interface IUdoRepository
{
    bool Exists(string codeForUdo);

    void Add(Udo userField);

    void DeleteUdo(string codeForUdo);

    void UpdateFormSrf(string codeForUdo, string xmlFormSrf);
}
