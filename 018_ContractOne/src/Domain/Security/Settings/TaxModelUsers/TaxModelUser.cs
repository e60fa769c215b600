/*
 * Links a numbered usage to a sequence for one company and checks that both identifiers are
 * positive, returning the failures as a result list rather than throwing.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Security.Settings.TaxModelUsers
{
    public class TaxModelUser
    {
        public int Id { get; set; }
        public int SapUseId { get; set; }
        public string SapUsageDescription { get; set; }
        public string SeqDecription { get; set; }
        public int SeqCode { get; set; }
        public int CompanyId { get; set; }

        public ContractOneResultResponse validate()
        {
            var result = new ContractOneResultResponse();

            // Zero or negative values fail; the offending number is passed into the message, and
            // both errors are tagged with SapUsageDescription.
            if (SapUseId <= 0) result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUseId , new [] { SapUseId.ToString() }), SapUsageDescription));
            if (SeqCode <= 0) result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidSeqCode, new[] { SeqCode.ToString() }), SapUsageDescription));

            return result;
        }
    }

}
