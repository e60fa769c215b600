/*
 * A history entry for a purchase request, recording comment text, author, machine and time. Every
 * constructor stamps the local time and machine name. The two document constructors also take the
 * request id from the document's ProcessId, set LineId to 0 and mark the source as
 * RequestPurchase.
 */
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.History
{
    public class RequestPurchaseHist : IHistoric
    {
        /// <summary>
        /// This form leaves RequestId, Hist, UserName and SourceId unset for the caller to fill.
        /// </summary>
        public RequestPurchaseHist()
        {
            DateAdd = DateTime.Now;
            MachineName = Environment.MachineName;
        }

        public RequestPurchaseHist(DocumentPurchase document, string comments, string userCode)
        {
            Hist = comments;
            RequestId = document.ProcessId;
            LineId = 0;
            SourceId = HistorySourceEnum.RequestPurchase.To<int>();
            DateAdd = DateTime.Now;
            MachineName = Environment.MachineName;
            UserName = userCode;
        }
        /// <summary>
        /// Same steps as the DocumentPurchase overload, applied to the Sbo document type.
        /// </summary>
        public RequestPurchaseHist(Sbo.Documents.Document document, string comments, string userCode)
        {
            Hist = comments;
            RequestId = document.ProcessId;
            LineId = 0;
            SourceId = HistorySourceEnum.RequestPurchase.To<int>();
            DateAdd = DateTime.Now;
            MachineName = Environment.MachineName;
            UserName = userCode;
        }

        public int RequestId { get; set; }

        public int Id { get; set; }

        public int? LineId { get; set; }

        public string Hist { get; set; }

        public DateTime? DateAdd { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public int? SourceId { get; set; }
    }
}
