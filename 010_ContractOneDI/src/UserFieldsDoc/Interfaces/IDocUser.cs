/*
 * Has the same generic members as the DocUsers IDocUser, without its DocUserService property.
 */
using System.Data;

namespace ContractOne.DI.UserFieldsDoc.Interfaces
{
    public interface IDocUser
    {
        DataTable GetDocumentById<T>(T document, List<UserFieldD> userFields);

        void AddAndFillColumn<T>(T document, UserFieldD field, string fieldName);
    }
}
