/*
 * Answers status and lookup questions about the beneficiaries of a beneficiary provision. Each
 * status check builds a one-row probe that looks for any beneficiary under the provision whose
 * status differs from the target. An empty result means every beneficiary has that status. Other
 * methods load beneficiaries by order or invoice id, or save a record and then set its StateRecord
 * to None.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using Obberel.DI;

namespace ContractOne.Infra.Provisions
{
    public class BeneficiaryProvisionBenefRepository : IBeneficiaryProvisionBenefRepository
    {
        /// <summary>
        /// Links T0 beneficiaries to T1 owners by owner id, and T1 to T2 products by product id. It
        /// then filters on the product's provision id and a status not equal to the target. Top is
        /// 1 because the callers only test whether any row exists.
        /// </summary>
        private TableQuery GetProvisionBeneficiariesToValidateStatus(int beneficiaryProvisionId, BeneficiaryProvisionBenefStatusEnum provisionBenefStatus)
        {
            var table = DBContractOne.CreateObject<BeneficiaryProvisionBenef>();
            var joinBenef = DBContractOne.CreateObject<BeneficiaryProvisionOwner>();
            var joinProduct = DBContractOne.CreateObject<BeneficiaryProvisionProduct>();

            var query = new TableQuery(table, false, "T0");
            var joinBenefQuery = new TableQuery(joinBenef, false, "T1");
            var joinProductQuery = new TableQuery(joinProduct, false, "T2");

            query.Top = 1;
            // Gives the Id column the field name of TableAdapterInt, so the rows returned by
            // FillCollection map into that adapter type.
            table.Collumns[BeneficiaryProvisionBenef.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            query.Fields.Add(table.Collumns[BeneficiaryProvisionBenef.FieldsName.Id]);
            query.Joins.Add(new Join(joinBenefQuery, new WhereCollection() { new QueryParam(table.Collumns[BeneficiaryProvisionBenef.FieldsName.BeneficiaryProvisionOwnerId]) { Value1Column = new QueryParam(joinBenef.Collumns[BeneficiaryProvisionOwner.FieldsName.Id]) } }));
            query.Joins.Add(new Join(joinProductQuery, new WhereCollection() { new QueryParam(joinBenef.Collumns[BeneficiaryProvisionOwner.FieldsName.BeneficiaryProvisionProductId]) { Value1Column = new QueryParam(joinProduct.Collumns[BeneficiaryProvisionProduct.FieldsName.Id]) } }));

            query.Where.Add(new QueryParam(joinProduct.Collumns[BeneficiaryProvisionProduct.FieldsName.BeneficiaryProvisionId], beneficiaryProvisionId));
            query.Where.Add(new QueryParam(table.Collumns[BeneficiaryProvisionBenef.FieldsName.Status], eCondition.NotEqual, (int) provisionBenefStatus));

            return query;
        }

        /// <summary>
        /// Returns true when no beneficiary of the provision has a status other than Allowed. For
        /// example, statuses Allowed, Allowed, Canceled match one row, so the result is false. A
        /// provision with no beneficiaries at all also returns true.
        /// </summary>
        public bool AllProvisionBeneficiariesAlloweds(int beneficiaryProvisionId)
        {
            // This table object only runs the query; the query builds its own table objects.
            var table = DBContractOne.CreateObject<BeneficiaryProvisionBenef>();
            var query = GetProvisionBeneficiariesToValidateStatus(beneficiaryProvisionId, BeneficiaryProvisionBenefStatusEnum.Allowed);
            var list = table.FillCollection<AdapterHelper.TableAdapterInt>(query);

            return !list.Any();
        }

        /// <summary>
        /// Uses the same probe as the Allowed check, with Provisioned as the status to match.
        /// </summary>
        public bool AllProvisionBeneficiariesProvisioneds(int beneficiaryProvisionId)
        {
            var table = DBContractOne.CreateObject<BeneficiaryProvisionBenef>();
            var query = GetProvisionBeneficiariesToValidateStatus(beneficiaryProvisionId, BeneficiaryProvisionBenefStatusEnum.Provisioned);
            var list = table.FillCollection<AdapterHelper.TableAdapterInt>(query);

            return !list.Any();
        }

        /// <summary>
        /// Uses the same probe as the Allowed check, with Canceled as the status to match.
        /// </summary>
        public bool AllProvisionBeneficiariesCanceleds(int beneficiaryProvisionId)
        {
            var table = DBContractOne.CreateObject<BeneficiaryProvisionBenef>();
            var query = GetProvisionBeneficiariesToValidateStatus(beneficiaryProvisionId, BeneficiaryProvisionBenefStatusEnum.Canceled);
            var list = table.FillCollection<AdapterHelper.TableAdapterInt>(query);

            return !list.Any();
        }

        /// <summary>
        /// Loads every beneficiary whose order id column equals the given value.
        /// </summary>
        public List<BeneficiaryProvisionBenef> GetBeneficiariesByOrderId(int provisionOrderId)
        {
            return DBContractOne.GetAll<BeneficiaryProvisionBenef>(new KeyValuePair<string, object>(BeneficiaryProvisionBenef.FieldsName.BeneficiaryProvisionOrderId, provisionOrderId));
        }

        public List<BeneficiaryProvisionBenef> GetBeneficiariesByInvoiceId(int provisionInvoiceId)
        {
            return DBContractOne.GetAll<BeneficiaryProvisionBenef>(new KeyValuePair<string, object>(BeneficiaryProvisionBenef.FieldsName.BeneficiaryProvisionInvoiceId, provisionInvoiceId));
        }

        /// <summary>
        /// StateRecord is set to None only after Update returns, so if Update throws, the record
        /// keeps its earlier state.
        /// </summary>
        public void Update(BeneficiaryProvisionBenef beneficiary)
        {
            beneficiary.Update();
            beneficiary.StateRecord = eState.None;
        }

        public void AddHist(BeneficiaryProvisionBenefHist hist)
        {
            // Like Update, the state is reset only after Add has completed.
            hist.Add();
            hist.StateRecord = eState.None;
        }
    }
}
