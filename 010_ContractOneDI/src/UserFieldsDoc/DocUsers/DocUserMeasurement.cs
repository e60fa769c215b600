/*
 * Implements IDocUser for measurements by handing both operations to a DocUserService that is
 * created per instance and can be replaced through its property.
 */
using System.Data;
using System.Collections.Generic;

namespace ContractOne.DI.UserFieldsDoc.DocUsers;

public class DocUserMeasurement : IDocUser
{
	public DocUserService DocUserService { get; set; }
	
	public DocUserMeasurement()
	{
		DocUserService = new DocUserService();
	}
	
    public DataTable GetDocumentById<T>(T document, List<UserFieldD> userFields)
    {
        return DocUserService.GetDocument(document, userFields);
    }
    
    public void AddAndFillColumn<T>(T document, UserFieldD field, string fieldName)
    {
        // The service signature puts fieldName before field, hence the swapped argument order.
        DocUserService.AddAndFillColumn(document, fieldName, field);
    }
}
