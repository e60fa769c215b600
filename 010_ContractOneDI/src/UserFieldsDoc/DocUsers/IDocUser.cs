/*
 * Declares a document user with a settable DocUserService, a generic fetch of a document into a
 * DataTable with its user fields, and a generic column fill.
 */
using System.Data;

namespace ContractOne.DI.UserFieldsDoc.DocUsers
{
    public interface IDocUser
    {
        DocUserService DocUserService { get; set; }

        DataTable GetDocumentById<T>(T document, List<UserFieldD> userFields);

        void AddAndFillColumn<T>(T document, UserFieldD field, string fieldName);
    }
}
