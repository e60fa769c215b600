/*
 * Carries the data a contract draft needs beyond the base Contract: CPF and CNPJ, provider and
 * customer addresses flattened into one string property per address part, and collections for
 * lines, addresses, signers and installments, plus a single contact. The nested structs pair each
 * of the 29 properties with a key string equal to the property name and with a display label, so
 * all three lists must be edited together when a member is added or renamed. The constructor
 * creates the three List collections empty, while Lines and ContactPerson stay null until
 * assigned.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings.SignProviders;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ContractOne.DI.Contracts.Drafts
{
    public class DraftContract : Contract
    {
        /// <summary>
        /// Only Adresses, Signers and InstallmentList are created here, so code that reads Lines or
        /// ContactPerson on a fresh draft must handle null.
        /// </summary>
        public DraftContract()
        {
            Adresses = new List<BusinessPartnerAddress>();
            Signers = new List<SignProviderSigner>();
            InstallmentList = new List<Installment>();
        }

        public string CPF { get; set; }
        public string CNPJ { get; set; }
        /// <summary>
        /// Provider address split into eleven parts; the matching labels in FieldsDescriptionDraft
        /// carry the Cob/Pag prefix.
        /// </summary>
        public string ProviderAdrAddress { get; set; }
        public string ProviderAdrStreet { get; set; }
        public string ProviderAdrBlock { get; set; }
        public string ProviderAdrCity { get; set; }
        public string ProviderAdrCounty { get; set; }
        public string ProviderAdrState { get; set; }
        public string ProviderAdrCountry { get; set; }
        public string ProviderAdrAddrType { get; set; }
        public string ProviderAdrStreetNo { get; set; }
        public string ProviderAdrBuilding { get; set; }
        public string ProviderAdrZipCode { get; set; }
        /// <summary>
        /// Customer address in the same eleven parts as the provider block, labelled with the
        /// Entrega prefix.
        /// </summary>
        public string CustomerAdrAddress { get; set; }
        public string CustomerAdrStreet { get; set; }
        public string CustomerAdrBlock { get; set; }
        public string CustomerAdrCity { get; set; }
        public string CustomerAdrCounty { get; set; }
        public string CustomerAdrState { get; set; }
        public string CustomerAdrCountry { get; set; }
        public string CustomerAdrAddrType { get; set; }
        public string CustomerAdrStreetNo { get; set; }
        public string CustomerAdrBuilding { get; set; }
        public string CustomerAdrZipCode { get; set; }
        /// <summary>
        /// ObservableCollection rather than List, unlike the other collections here, and not
        /// initialized by the constructor.
        /// </summary>
        public ObservableCollection<ContractLine> Lines { get; set; }
        /// <summary>
        /// The property keeps the spelling Adresses, and the key string in FieldsNameDraft uses the
        /// same spelling, so it must not be changed in one place only.
        /// </summary>
        public List<BusinessPartnerAddress> Adresses { get; set; }
        public List<SignProviderSigner> Signers { get; set; }
        /// <summary>
        /// A single contact, kept apart from the Signers list, which the labels mark as the
        /// digital-signature contacts.
        /// </summary>
        public BusinessPartnerContact ContactPerson { get; set; }
        public List<Installment> InstallmentList { get; set; }

        /// <summary>
        /// Static key strings, one per property, each identical to the property name; the struct
        /// has no instance members and only serves as a holder of constants.
        /// </summary>
        public struct FieldsNameDraft
        {
            public static readonly string CPF = "CPF";
            public static readonly string CNPJ = "CNPJ";
            public static readonly string ProviderAdrAddress = "ProviderAdrAddress";
            public static readonly string ProviderAdrStreet = "ProviderAdrStreet";
            public static readonly string ProviderAdrBlock = "ProviderAdrBlock";
            public static readonly string ProviderAdrCity = "ProviderAdrCity";
            public static readonly string ProviderAdrCounty = "ProviderAdrCounty";
            public static readonly string ProviderAdrState = "ProviderAdrState";
            public static readonly string ProviderAdrCountry = "ProviderAdrCountry";
            public static readonly string ProviderAdrAddrType = "ProviderAdrAddrType";
            public static readonly string ProviderAdrStreetNo = "ProviderAdrStreetNo";
            public static readonly string ProviderAdrBuilding = "ProviderAdrBuilding";
            public static readonly string ProviderAdrZipCode = "ProviderAdrZipCode";
            public static readonly string CustomerAdrAddress = "CustomerAdrAddress";
            public static readonly string CustomerAdrStreet = "CustomerAdrStreet";
            public static readonly string CustomerAdrBlock = "CustomerAdrBlock";
            public static readonly string CustomerAdrCity = "CustomerAdrCity";
            public static readonly string CustomerAdrCounty = "CustomerAdrCounty";
            public static readonly string CustomerAdrState = "CustomerAdrState";
            public static readonly string CustomerAdrCountry = "CustomerAdrCountry";
            public static readonly string CustomerAdrAddrType = "CustomerAdrAddrType";
            public static readonly string CustomerAdrStreetNo = "CustomerAdrStreetNo";
            public static readonly string CustomerAdrBuilding = "CustomerAdrBuilding";
            public static readonly string CustomerAdrZipCode = "CustomerAdrZipCode";
            public static readonly string Adresses = "Adresses";
            public static readonly string ContactPerson = "ContactPerson";
            public static readonly string InstallmentList = "InstallmentList";
            public static readonly string Lines = "Lines";
            public static readonly string Signers = "Signers";
        }

        /// <summary>
        /// Display labels for the same 29 members as FieldsNameDraft, in nearly the same order
        /// (Lines and InstallmentList are swapped); the fields are reached by name, so the order
        /// has no effect.
        /// </summary>
        public struct FieldsDescriptionDraft
        {
            /// <summary>
            /// CPF and CNPJ use their own names as labels, unlike the prefixed address labels that
            /// follow.
            /// </summary>
            public static readonly string CPF = "CPF";
            public static readonly string CNPJ = "CNPJ";
            public static readonly string ProviderAdrAddress = "Cob/Pag - Nome do Endereço";
            public static readonly string ProviderAdrStreet = "Cob/Pag - Nome da Rua";
            public static readonly string ProviderAdrBlock = "Cob/Pag - Bairro";
            public static readonly string ProviderAdrCity = "Cob/Pag - Cidade";
            public static readonly string ProviderAdrCounty = "Cob/Pag - Município";
            public static readonly string ProviderAdrState = "Cob/Pag - Estado";
            public static readonly string ProviderAdrCountry = "Cob/Pag - País";
            public static readonly string ProviderAdrAddrType = "Cob/Pag - Tipo de Endereço";
            public static readonly string ProviderAdrStreetNo = "Cob/Pag - Número";
            public static readonly string ProviderAdrBuilding = "Cob/Pag - Edificio/Andar/Sala";
            public static readonly string ProviderAdrZipCode = "Cob/Pag - CEP";
            public static readonly string CustomerAdrAddress = "Entrega - Nome do Endereço";
            public static readonly string CustomerAdrStreet = "Entrega - Nome da Rua";
            public static readonly string CustomerAdrBlock = "Entrega - Bairro";
            public static readonly string CustomerAdrCity = "Entrega - Cidade";
            public static readonly string CustomerAdrCounty = "Entrega - Município";
            public static readonly string CustomerAdrState = "Entrega - Estado";
            public static readonly string CustomerAdrCountry = "Entrega - País";
            public static readonly string CustomerAdrAddrType = "Entrega - Tipo de Endereço";
            public static readonly string CustomerAdrStreetNo = "Entrega - Número";
            public static readonly string CustomerAdrBuilding = "Entrega - Edificio/Andar/Sala";
            public static readonly string CustomerAdrZipCode = "Entrega - CEP";
            public static readonly string Adresses = "Endereços";
            public static readonly string ContactPerson = "Pessoa de Contato (Padrão)";
            public static readonly string Lines = "Itens";
            /// <summary>
            /// InstallmentList and Signers use the same labels as
            /// DraftContractSign.FieldsDescriptionDraft, so keep both in step when either is
            /// edited.
            /// </summary>
            public static readonly string InstallmentList = "Parcela";
            public static readonly string Signers = "Pessoas de Contato (Assinatura Digital)";
        }
    }
}
