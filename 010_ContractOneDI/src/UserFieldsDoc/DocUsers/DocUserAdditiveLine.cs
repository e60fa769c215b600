/*
 * Implements IDocUser for additive lines by passing both operations to its own DocUserService; the
 * property is settable, so callers can swap the service after construction.
 */
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.UserFieldsDoc.DocUsers;

public class DocUserAdditiveLine : IDocUser
{
    public DocUserService DocUserService { get; set; }
	
    public DocUserAdditiveLine()
    {
        DocUserService = new DocUserService();
    }
    
    public DataTable GetDocumentById<T>(T document, List<UserFieldD> userFields)
    {
        return DocUserService.GetDocument(document, userFields);
    }
    
    public void AddAndFillColumn<T>(T document,  UserFieldD field, string fieldName)
    {
        // The service takes fieldName before field, the reverse of this method's parameter order.
        DocUserService.AddAndFillColumn(document, fieldName, field);
    }
}
