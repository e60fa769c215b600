/*
 * Lazily created LogSystem instance that forwards error and info messages to a single static
 * log4net logger named LogSystem.
 */
using log4net;
namespace ContractOne.Domain;

public class LogSystem
{
   private static ILog _log = LogManager.GetLogger("LogSystem");

   private static LogSystem instance;

   /// <summary>
   /// Instancia do LogSystem
   /// </summary>
   public static LogSystem InstanceLog
   {
       get
       {
           if (instance == null)
               instance = new LogSystem();
           
           return instance;
       }
   }
   
   public void LogError(string msg) => _log.Error(msg);
   
   public void LogInf(string msg) => _log.Info(msg);
   
}
