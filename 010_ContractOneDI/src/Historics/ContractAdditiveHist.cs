/*
 * Writes history entries for contract additives. The static Add creates an instance through the
 * factory, fills in the additive number, line number, text and source, and calls the inherited
 * Add. The OnBeforeAdd handler attached in the constructor throws when the additive number is 0,
 * so no entry is stored without one.
 */
using System;
using System.Data;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Historics
{
    public class ContractAdditiveHist : HistoricAbstract
    {
        public ContractAdditiveHist() : base(Definition.TableName)
        {
            OnBeforeAdd += ContractAdditiveHist_OnBeforeAdd;
        }

        private void ContractAdditiveHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            if (ContractAdditiveId == 0)
                throw new Exception("Número do aditivo é obrigatório para geração de histórico");
        }

        private TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, DbType.Int32);


        #region Structs
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveHist");
        }

        public struct FieldsName
        {
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
        }
        public struct FieldsDescription
        {
            public static readonly string ContractAdditiveId = "Nº do aditivo";
        }
        #endregion

        #region PropBags

        public int ContractAdditiveId { get => m_ContractAdditiveId.GetInt32(); set => m_ContractAdditiveId.Value = value; }

        #endregion

        /// <summary>
        /// lineId defaults to 0, so callers that omit it store LineId 0; an additiveId of 0 makes
        /// the later Add throw from the before-add handler.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, int additiveId, int lineId = 0)
        {
            var additiveHist = DBContractOne.CreateObject<ContractAdditiveHist>();
            additiveHist.ContractAdditiveId = additiveId;
            additiveHist.LineId = lineId;
            additiveHist.Hist = hist;
            additiveHist.SourceEnum = sourceEnum;
            additiveHist.Add();
        }
    }
}
