/*
 * Extends SignProviderSigner with a signer list and an installment list, both created empty in the
 * constructor so callers can add to them without a null check. The nested structs give key strings
 * and labels for these two members, matching the ones in DraftContract.
 */
using ContractOne.DI.Settings.SignProviders;
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftContractSign : SignProviderSigner
    {
        public DraftContractSign()
        {
            Signers = new List<SignProviderSigner>();
            InstallmentList = new List<Installment>();
        }

        public List<SignProviderSigner> Signers { get; set; }

        public List<Installment> InstallmentList { get; set; }

        public struct FieldsNameDraft
        {
            public static readonly string Signers = "Signers";
            public static readonly string InstallmentList = "InstallmentList";
        }

        public struct FieldsDescriptionDraft
        {
            public static readonly string Signers = "Pessoas de Contato (Assinatura Digital)";
            public static readonly string InstallmentList = "Parcela";
        }
    }
}
