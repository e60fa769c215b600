/*
 * A history record tied to a contract, stored in the ContractHist table and built on
 * HistoricAbstract's common fields. The static Add creates the record through DBContractOne, fills
 * in the contract id, line, text and source, and then calls the base Add. That call raises
 * OnBeforeAdd, where this class rejects a zero contract id.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Historics
{
    public class ContractHist : HistoricAbstract
    {
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);

        public ContractHist() : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractHist_OnBeforeAdd);
        }

        /// <summary>
        /// This handler runs on insert only, after the base class's handler that was registered
        /// first.
        /// </summary>
        void ContractHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (ContractId == 0) throw new Exception("Número da contrato é obrigatório para geração de histórico");

        }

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


        /// <summary>
        /// lineId defaults to 0 when the history is about the contract as a whole rather than one
        /// of its lines.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, int contractId, int lineId = 0)
        {
            ContractHist contractHist = DBContractOne.CreateObject<ContractHist>();
            contractHist.ContractId = contractId;
            contractHist.LineId = lineId;
            contractHist.Hist = hist;
            contractHist.SourceEnum = sourceEnum;
            contractHist.Add();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractHist");
        }

        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
        }

        public struct FieldsDescription
        {
            public static readonly string ContractId = "Nº do contrato";
        }
    }
}
