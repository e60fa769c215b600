/*
 * Worker-side helpers pack a maximum and a formatted message into a tuple, read that tuple back
 * with a fallback, and abort work by throwing once cancellation is pending.
 */
using System;
using System.ComponentModel;

namespace ContractOne.UI.ProgressBars {
    public static class ExtensoesDaBarraDeProgresso {
        /// <summary>
        /// A null worker reports nothing, and the message is formatted with paramValues before it
        /// is sent.
        /// </summary>
        public static void StepProgress(this BackgroundWorker worker, int percentage, int totalPercentage, string message, params object[] paramValues)
            => worker?
                .ReportProgress(percentage, new Tuple<int, string>(totalPercentage, string.Format(message, paramValues)));
        

        /// <summary>
        /// A null state, or any state of another type, yields the given maximum and a fixed
        /// message.
        /// </summary>
        public static Tuple<int, string> GetUserStatOrDefault(this object userState, int defultMaximum = 100) {
            return userState as Tuple<int, string> ?? new Tuple<int, string>(defultMaximum, "Não foi possível determinar o progresso");
        }

        public static void ThowIfTherIsCancelationPeding(this BackgroundWorker worker) {
            if (worker == null)  return;
            if (worker.CancellationPending) throw new Exception("Processo foi cancelado pelo usuário !");
        }
    }
}
