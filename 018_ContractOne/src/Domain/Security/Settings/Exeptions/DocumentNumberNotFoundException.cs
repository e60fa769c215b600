/*
 * Builds its message from the object type. Only oPurchaseRequest gets a formatted text naming the
 * purchase-request document; any other type gets an empty message.
 */
namespace ContractOne.Domain.Security.Settings.Exeptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;


public class DocumentNumberNotFoundException : ContractOneException
{
    public DocumentNumberNotFoundException(ObjectType type) : base(GetMessage(type)) {}

    private static string GetMessage(ObjectType type)
    {
        var message = string.Empty;

        if (type == ObjectType.oPurchaseRequest)
        {
            message = string.Format(MessageService.Message(MessageSystem.DocumentNumberNotFoundException), " Solicitação de Compras");
        }

        return message;
    }
}
