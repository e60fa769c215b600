/*
 * Links a user to a project and checks the link without throwing. Validate adds one error
 * ResultResponse for an empty PrjCode and another for an empty UserName, so it returns zero, one
 * or two entries. UndertakingUserModel groups such links under one user code.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Enums;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.UndertakingUsers
{
    public class UndertakingUser
    {
        public int Id { get; set; }
        
        public string PrjCode { get; set; }

        public string PrjName { get; set; }

        public string UserName { get; set; }

        public string Locked { get; set; }

        public ContractOneResultResponse Validate()
        {
            ContractOneResultResponse result = new ContractOneResultResponse();

            if (String.IsNullOrEmpty(PrjCode))
                result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidPrjCode, PrjCode), PrjCode));

            if (String.IsNullOrEmpty(UserName))
                result.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUserCode), PrjCode));

            return result;
        }
    }

    public class UndertakingUserModel
    {

        public string UserCode { get; set; }
        public List<UndertakingUser> UndertaingUsers { get; set; }
    }

    
}
