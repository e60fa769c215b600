/*
 * Pools SAPbobsCOM Company objects per managed thread: GetNew returns the instance already bound
 * to the calling thread, otherwise one from the free list, otherwise a new CompanyClass, and binds
 * it. Release unbinds the thread's instance, disconnecting it first, and puts it on the free list.
 * Both dictionaries are shared and guarded by ThisLock.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo;
using Company = SAPbobsCOM.Company;

public static class SboFactory
{
    private static readonly Dictionary<int, Company> Dictionary = new();

    private static readonly List<Company> FreeCompanies = new();

    private static object ThisLock = new();

    public static Company GetNew()
    {
        lock (ThisLock)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            if (Dictionary.TryGetValue(threadId, out var result))
                return result;

            if (FreeCompanies.Any())
            {
                result = FreeCompanies.First();
                FreeCompanies.Remove(result);
            }
            else
            {
                result = new CompanyClass();
            }

            Dictionary.Add(threadId, result);
            return result;
        }
    }

    /// <summary>
    /// Does nothing when the calling thread holds no instance. A connected instance is disconnected
    /// and its DTCTransactionObject cleared before it is pooled, so the next GetNew on any thread
    /// gets a disconnected Company.
    /// </summary>
    public static void Release()
    {
        lock (ThisLock)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            if (!Dictionary.TryGetValue(threadId, out var value))
                return;

            if (value.Connected)
            {
                value.Disconnect();
                if (value.DTCTransactionObject != null)
                    value.DTCTransactionObject = null;
            }

            Dictionary.Remove(threadId);
            FreeCompanies.Add(value);
        }
    }
}
