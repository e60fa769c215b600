/*
 * Records one history entry for an undertaking's link to a contract: the link's id, the contract
 * and undertaking ids, and the undertaking code. ContractUndertaking.AddHist fills these along
 * with the base HistoricAbstract's LineId, text and source, then calls Add. The before-add hook
 * validates the entry, so an incomplete one throws rather than being inserted.
 */
using ContractOne.Common;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Data;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.ContractProducts
{
    public class ContractUndertakingHist : HistoricAbstract
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractUndertakingHist");
        }

        /// <summary>
        /// No Id column is declared here; ContractUndertakingId stores the Id of the
        /// ContractUndertaking being recorded.
        /// </summary>
        public struct FieldsName
        {
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = "ContractId";
            public readonly static string UndertakingId = "UndertakingId";
            public readonly static string UndertakingCode = "UndertakingCode";
        }

        public struct FieldsDescription
        {
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = i18n("Contrato");
            public readonly static string UndertakingId = i18n("Empreendimento");
            public readonly static string UndertakingCode = i18n("Código");
        }


        readonly TableAdapterField m_ContractUndertakingId = new TableAdapterField(FieldsName.ContractUndertakingId, FieldsDescription.ContractUndertakingId, DbType.Int32);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);


        /// <summary>
        /// Only before-add is hooked; entries are validated when they are inserted.
        /// </summary>
        public ContractUndertakingHist() : base(Definition.TableName)
        {
            OnBeforeAdd += ContractUndertakingHist_OnBeforeAdd;
        }

        private void ContractUndertakingHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int ContractUndertakingId
        {
            get { return m_ContractUndertakingId.GetInt32(); }
            set { m_ContractUndertakingId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }

        /// <summary>
        /// Zero counts as missing for each id, and a null or empty code is rejected. The checks run
        /// in order, so the first gap is the one reported. The code check is stricter than
        /// ContractUndertaking.Validate, which lets an empty UndertakingCode through.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(ContractUndertakingId)) throw new Exception(i18n("ContractUndertakingId não informado."));
            if (0.Equals(ContractId)) throw new Exception(i18n("Contrato não informado."));
            if (0.Equals(UndertakingId)) throw new Exception(i18n("Empreendimento não informado."));
            if (string.IsNullOrEmpty(UndertakingCode)) throw new Exception(i18n("Código do empreendimento não informado."));
        }
    }
}
