/*
 * Carries a document-type setting record whose Validate method throws an exception with a
 * message-service text when ObjType is null or empty; the other fields are plain data that
 * Validate does not check.
 */
using ContractOne.Domain.Exeptions;
using System;

namespace ContractOne.Domain.Security.Settings
{
    public class AllowMarketingDocument
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ObjType { get; set; }
        public int Active { get; set; }
        public bool IsActive { get; set; }

        public void Validate()
        {

            if (String.IsNullOrEmpty(this.ObjType))
            {
                throw new Exception(MessageService.Message(MessageSystem.ObjTypeIsNotNull));
            }


        }

    }
}
