using System;

namespace ContractOne.Domain.Classifications
{
    /// <summary>
    /// representa um usuario com acesso a classificacao
    /// </summary>
    public class ClassificationUser
    {
        public ClassificationUser()
        {
        }

        public int Id { get; set; }

        /// <summary>
        /// codigo da classificacao
        /// </summary>
        public int ClassificationId { get; set; }
        
        /// <summary>
        /// id do usuario interno do contract
        /// </summary>
        public string UserCode { get; set; }


        /// <summary>
        /// descrição da classificação associada
        /// </summary>
        public string ClassificationDescription { get; set; }

        public string UserName { get; set; }


        /// <summary>
        /// UserCode must be non-empty and ClassificationId positive. The first failing check
        /// throws, so only one message is reported.
        /// </summary>
        public void Validate()
        {
            if(string.IsNullOrEmpty(UserCode)) 
                throw new Exception(MessageService.Message(MessageSystem.InvalidUserCode));

            if (ClassificationId <= 0) 
                throw new Exception(MessageService.Message(MessageSystem.InvalidClassificationId));
        }
        
    }
}
