/*
 * Links a user to a cost center over an optional inactive date range. Validate collects errors
 * into a response instead of throwing.
 */
using System;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.CenterCostUsers
{
    public class CenterCostUser
    {

        public int Id { get; set; }
        public int CenterCostCode { get; set; }
        public string CenterCostName { get; set; }
        public string UserName { get; set; }
        public DateTime? DateInactiveInitial { get; set; }
        public DateTime? DateInactiveFinal { get; set; }


        public ContractOneResultResponse Validate()
        {
            ContractOneResultResponse response = new();
            

            // A zero code and an empty user name each add an error, and both are tagged with the
            // center cost code, so one call can report two errors.
            if (CenterCostCode == 0)
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidPrjCode), CenterCostCode.To<string>()));

            if (string.IsNullOrEmpty(UserName))
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUserCode), CenterCostCode.To<string>()));

            return response;
        }


        


    }
}
