/*
 * Wraps a SAPbobsCOM Company taken from SboFactory for the calling thread. Dispose does nothing
 * unless disposeOnUsing was true. In that case it disconnects, hands the instance back through
 * SboFactory.Release and drops the reference, so later use of Company sees null.
 */
using System.Runtime.InteropServices;
using log4net;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo;
using Company = SAPbobsCOM.Company;

public class SboCompany : IDisposable
{
    private static readonly ILog Log = LogManager.GetLogger(typeof(SboCompany));
    private bool _disposeOnUsing;

    public Company Company { get; set; }

    public SboCompany(bool disposeOnUsing = false)
    {
        Log.DebugFormat($"Nova instancia da SAPbobsCOM.Company");

        Company = SboFactory.GetNew();
        _disposeOnUsing = disposeOnUsing;
    }

    [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
    private static extern int SetProcessWorkingSetSize(IntPtr process,
        int minimumWorkingSetSize, int maximumWorkingSetSize);

    public void FlushMemory()
    {
    }

    /// <summary>
    /// Release looks the instance up by the current managed thread id, so Dispose must run on the
    /// thread that built this wrapper for the Company to return to the pool; the lock on Company
    /// serializes concurrent disposal of one instance.
    /// </summary>
    public void Dispose()
    {
        if (_disposeOnUsing && Company != null)
        {
            lock (Company)
            {
                Log.Info("Chamada para limpeza de Memória não gerenciado");
                if (Company.Connected)
                    Company.Disconnect();
                if (Company == null)
                {
                    Log.Debug("Company Is Null In Disposed");
                    return;
                }

                SboFactory.Release();
                Company = null;
                Log.Debug("Company Disposed");
            }
        }
    }
}
