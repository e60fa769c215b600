/*
 * Stores one encrypted substitute-approval password per user in the addon-prefixed
 * ApprovalSubstituteCredential table. Add inserts a row when the user has none. Otherwise it
 * updates only when the stored ciphertext differs from the newly encrypted password, and keeps the
 * existing Id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalSubstitutes;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ContractOne.Infra.Approvals
{
    public class ApprovalSubstituteCredentialRepository : BaseRepository<ApprovalSubstituteCredential>, IApprovalSubstituteCredentialRepository
    {
        public ApprovalSubstituteCredentialRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(int userId, string password, string userCode)
        {
            var result = GetById(userId);
            var approvalSubstituteCredential = new ApprovalSubstituteCredential
            {
                UserId = userId,
                Password = CryptoHelper.EncryptString(password),
                UserCode = userCode,
            };

            if (result is null)
            {
                Add(approvalSubstituteCredential);
                return;
            }

            // When the encrypted forms match, nothing is written, so a change to userCode alone is
            // not saved in that case.
            if (result.Password != CryptoHelper.EncryptString(password))
            {
                approvalSubstituteCredential.Id = result.Id;
                Update(approvalSubstituteCredential);
            }
                    
        }

        public ApprovalSubstituteCredential? GetById(int UserId)
        {
            return GetRecordBy(x => x.UserId == UserId);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var table = AddonHelper.AddonPrefix("ApprovalSubstituteCredential");
            // Id is an identity primary key, so inserts leave it to the database, and the update
            // path in Add must copy result.Id before calling Update.
            fluentMappingBuilder.Entity<ApprovalSubstituteCredential>().HasTableName(table).HasPrimaryKey(x => x.Id, -1).HasIdentity(x => x.Id);
        }
    }
}
