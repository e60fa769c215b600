/*
 * A history record for a contract representative. Alongside HistoricAbstract's common fields it
 * keeps a snapshot of the representative id, the contract id and the partner's code and name. The
 * static Add copies these values from a ContractRepresentative, sets LineId to 0, and calls the
 * base Add. That call raises OnBeforeAdd, which runs Validate and refuses records with no partner
 * code or name. Because the code and name are copied, the history row keeps the values as they
 * were when the history was written.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Historics
{
    public class ContractRepresentativeHist : HistoricAbstract
    {
        /// <summary>
        /// The database column behind this property is named "ContractRepresentative", not
        /// "ContractRepresentativeId"; see FieldsName.
        /// </summary>
        readonly TableAdapterField m_ContractRepresentativeId = new TableAdapterField(FieldsName.ContractRepresentativeId, FieldsDescription.ContractRepresentativeId, DbType.Int32);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);

        public ContractRepresentativeHist() : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractRepresentativeHist_OnBeforeAdd);
        }

        void ContractRepresentativeHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int ContractRepresentativeId
        {
            get
            {
                return m_ContractRepresentativeId.GetInt32();
            }
            set
            {
                m_ContractRepresentativeId.Value = value;
            }
        }
        /// <summary>
        /// The contract id is stored here as well, so the history row can be found by contract
        /// without going through the representative.
        /// </summary>
        public int ContractId
        {
            get
            {
                return m_ContractId.GetInt32();
            }
            set
            {
                m_ContractId.Value = value;
            }
        }
        public string CardCode
        {
            get
            {
                return m_CardCode.GetString();
            }
            set
            {
                m_CardCode.Value = value;
            }
        }
        public string CardName
        {
            get
            {
                return m_CardName.GetString();
            }
            set
            {
                m_CardName.Value = value;
            }
        }
        public void Validate() {
            decimal zero = 0;
            if(zero.Equals(this.ContractRepresentativeId)) throw new Exception("Nº do representante é obrigatório para geração de histórico".i18n());
            // IsNullOrEmpty is used, so a code or name made only of spaces still passes.
            if(string.IsNullOrEmpty(this.CardCode)) throw new Exception("Parceiro é obrigatório para geração de histórico".i18n());
            if (string.IsNullOrEmpty(this.CardName)) throw new Exception("Nome do parceiro é obrigatório para geração de histórico".i18n());
        }
        
        

        /// <summary>
        /// representative must not be null: reading representative.Id throws a
        /// NullReferenceException before anything is written.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, ContractRepresentative representative)
        {
            ContractRepresentativeHist contractRepresentativeHist = DBContractOne.CreateObject<ContractRepresentativeHist>();
            contractRepresentativeHist.ContractRepresentativeId = representative.Id;
            contractRepresentativeHist.ContractId = representative.ContractId;
            contractRepresentativeHist.CardCode = representative.CardCode;
            contractRepresentativeHist.CardName = representative.CardName;
            contractRepresentativeHist.LineId = 0;
            contractRepresentativeHist.Hist = hist;
            contractRepresentativeHist.SourceEnum = sourceEnum;
            contractRepresentativeHist.Add();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractRepresentativeHist");
        }

        public struct FieldsName
        {
            public static readonly string ContractRepresentativeId = "ContractRepresentative";
            public static readonly string ContractId = "ContractId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These descriptions are static readonly, so i18n runs once, when the struct is first
            /// used, and later language changes do not update them.
            /// </summary>
            public static readonly string ContractRepresentativeId = "Nº do Representante".i18n();
            public static readonly string ContractId = "Nº do Contrato".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
        }
    }
}
