namespace ContractOne.Domain.Common;

/// <summary>
/// Wraps the data an action answers with.
/// </summary>
public class Response<T>
{
    public Response(T data)
    {
        Data = data;
    }

    public T Data { get; set; }
}
