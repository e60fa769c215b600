/*
 * Edits a contract's company-source list through working copies. CreateCntCompSourcesBy copies
 * each entry that is not deleted and keeps the source entry in ObjRef. SaveInContract validates
 * the copies and writes their fields back onto those entries. A copy with no ObjRef gets a newly
 * created object, which is appended to the contract. The two calls work as a pair, because a copy
 * not made by CreateCntCompSourcesBy is treated as a new record.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Services
{
    public class ContractCompanySourceService: IContractCompanySourceService
    {
        public List<ContractCompanySource> CreateCntCompSourcesBy(Contract contract)
        {
            List<ContractCompanySource> cntCompSources = new List<ContractCompanySource>();

            foreach (var item in contract.ContractCompanySources)
            {
                // Deleted entries are left out, so the working list shows only live records.
                if (item.IsEqualStateRecord(eState.Deleted))
                    continue;

                ContractCompanySource cntCompSource = new ContractCompanySource(item);
                // ObjRef links the copy back to its source entry so SaveInContract can update that
                // entry in place.
                cntCompSource.ObjRef = item;

                cntCompSources.Add(cntCompSource);
            }

            return cntCompSources;
        }

        public void SaveInContract(Contract contract, List<ContractCompanySource> objsTemps)
        {
            Validate(objsTemps);

            foreach (ContractCompanySource objTemp in objsTemps)
            {
                bool isAdd = false;

                var cntComp = objTemp.ObjRef;
                // A copy without ObjRef was added in the working list; a new object is created and
                // linked to it, so a later save reuses that object instead of creating another.
                if (cntComp == null)
                {
                    cntComp = Factory.DBContractOne.CreateObject<ContractCompanySource>();
                    objTemp.ObjRef = cntComp;
                    isAdd = true;
                }

                // Copies in state None carry no change and are skipped, leaving the linked entry
                // and the contract state as they were.
                if(objTemp.IsEqualStateRecord(eState.None))
                    continue;

                cntComp.ContractId = objTemp.ContractId;
                cntComp.CompanySourceId = objTemp.CompanySourceId;
                cntComp.CompanySourceName = objTemp.CompanySourceName;
                cntComp.BusinessPlaceId = objTemp.BusinessPlaceId;
                cntComp.BusinessPlaceName = objTemp.BusinessPlaceName;
                cntComp.PayMethCod = objTemp.PayMethCod;
                cntComp.PayMethDesc = objTemp.PayMethDesc;
                cntComp.WhsCode = objTemp.WhsCode;
                cntComp.WhsName = objTemp.WhsName;

                // The copy's record state is carried over so the persistence layer knows whether
                // the entry is new, changed or deleted.
                cntComp.StateRecord = objTemp.StateRecord;

                if (isAdd)
                    contract.ContractCompanySources.Add(cntComp);
                
                // The parent contract is marked modified once for each changed copy.
                contract.SetModifyState();
            }
        }

        private void Validate(List<ContractCompanySource> list)
        {
            // Only copies not marked deleted are checked with ValidWhenCreated, so a deleted entry
            // with incomplete data does not block the save.
            var notDeleteList = list.NotDeleteds();
            foreach (var item in notDeleteList)
            {
                item.ValidWhenCreated();
            }
        }
    }
}
