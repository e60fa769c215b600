/*
 * Declares the contract that builds a BeneficiaryProvision tree from a Measurement and persists
 * it. The Create methods mirror the tree's levels: a provision per measurement, then a line per
 * MeasurementLine. Below the line come undertaking, product and owner entries, each built from an
 * int-keyed group of BeneficiaryProvisionDistribution, and beneficiaries built per distribution.
 * Every lower-level Create needs its parent line, and undertaking, product and owner also need the
 * provision, so building goes top down.
 */
using System.Collections.Generic;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionService
    {
        BeneficiaryProvisions.BeneficiaryProvision CreateBeneficiaryProvision(Measurement measurement);

        BeneficiaryProvisions.BeneficiaryProvisionLine CreateLine
            (MeasurementLine msrLine, BeneficiaryProvisions.BeneficiaryProvision benefProvision);

        BeneficiaryProvisions.BeneficiaryProvisionUndertaking CreateUndertaking
            (System.Linq.IGrouping<int, BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDistribution> distGroupedUndertaking,
            BeneficiaryProvisions.BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvisions.BeneficiaryProvision benefProvision);

        BeneficiaryProvisions.BeneficiaryProvisionProduct CreateProduct
            (System.Linq.IGrouping<int, BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDistribution> distGroupedProduct,
            BeneficiaryProvisions.BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvisions.BeneficiaryProvision benefProvision);

        BeneficiaryProvisions.BeneficiaryProvisionOwner CreateOwner
            (System.Linq.IGrouping<int, BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDistribution> distGroupedOwner,
            BeneficiaryProvisions.BeneficiaryProvisionLine benefProvLine,
            BeneficiaryProvisions.BeneficiaryProvision benefProvision);

        /// <summary>
        /// CreateBeneficiaries takes a whole int-keyed group and returns a list, while
        /// CreateBeneficiary takes one distribution and returns one entry.
        /// </summary>
        List<BeneficiaryProvisions.BeneficiaryProvisionBenef> CreateBeneficiaries
            (System.Linq.IGrouping<int, BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDistribution> distGroupedOwner,
            BeneficiaryProvisions.BeneficiaryProvisionLine benefProvLine);

        BeneficiaryProvisions.BeneficiaryProvisionBenef CreateBeneficiary
            (BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDistribution distBeneficiary,
            BeneficiaryProvisions.BeneficiaryProvisionLine benefProvLine);

        BeneficiaryProvisions.BeneficiaryProvision Get(int id);

        void Add(BeneficiaryProvisions.BeneficiaryProvision beneficiaryProvision);
        void Update(BeneficiaryProvisions.BeneficiaryProvision beneficiaryProvision);
        /// <summary>
        /// The status setters and the Cancel methods identify records by id alone, not by the
        /// objects given to Add or Update. SetMeasurementProvisioned also takes a docEntry.
        /// </summary>
        void SetBeneficiaryProvisionProvisioned(int beneficiaryProvisionId);

        void SetMeasurementProvisioned(int measurementId, int docEntry);
        void CancelBeneficiaryProvision(int beneficiaryProvisionId);
        void CancelMeasurement(int measurementId);
    }
}
