/*
 * Links an approval substitute to a place by their ids.
 */
using System;

namespace ContractOne.Domain.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstitutePlace
    {
        public int Id { get; set; }
        public int ApprovalSubstituteId { get; set; }
        public int PlaceId { get; set; }

        /// <summary>
        /// Throws when ApprovalSubstituteId is 0. PlaceId is not checked.
        /// </summary>
        public void Validate()
        {
            decimal val = 0;
            if (val.Equals(ApprovalSubstituteId))
                throw new Exception("Código do modelo para substituto não informado");
        }
    }
}
