/*
 * A history record for a contract modification, built on HistoricAbstract's common fields. The
 * static Add always writes LineId 0 and then calls the base Add. The OnBeforeAdd handler runs
 * Validate, which rejects a missing modification id. Validate is public, so callers can run the
 * same check before adding.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Historics
{
    public class ContractModificationHist : HistoricAbstract
    {
        readonly TableAdapterField m_ContractModificationId = new TableAdapterField(FieldsName.ContractModificationId, FieldsDescription.ContractModificationId, DbType.Int32);

        public ContractModificationHist() : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractModificationHist_OnBeforeAdd);
        }

        void ContractModificationHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int ContractModificationId
        {
            get
            {
                return m_ContractModificationId.GetInt32();
            }
            set
            {
                m_ContractModificationId.Value = value;
            }
        }

        /// <summary>
        /// A modification id of 0 is treated as "not set", and any add is refused until a real id
        /// is assigned.
        /// </summary>
        public void Validate()
        {
            if (ContractModificationId == 0) throw new Exception("Nº da alteração contratual é obrigatório para geração de histórico");
        }

        /// <summary>
        /// No line id is taken here, because a modification history always refers to the
        /// modification as a whole.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, int contractModificationId)
        {
            ContractModificationHist contractModificationHist = DBContractOne.CreateObject<ContractModificationHist>();
            contractModificationHist.ContractModificationId = contractModificationId;
            contractModificationHist.LineId = 0;
            contractModificationHist.Hist = hist;
            contractModificationHist.SourceEnum = sourceEnum;
            contractModificationHist.Add();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractModificationHist");
        }

        public struct FieldsName
        {
            public static readonly string ContractModificationId = "ContractModificationId";
        }

        public struct FieldsDescription
        {
            public static readonly string ContractModificationId = "Nº da alteração contratual";
        }
    }
}
