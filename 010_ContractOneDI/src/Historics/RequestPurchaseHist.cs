/*
 * A history record for a purchase request. Its request id must be set before the record is
 * inserted or updated. The static Add creates the record through DBContractOne, fills in the
 * request id, line, text and source, and calls the base Add. A copy constructor builds a new
 * instance from an existing one, calling CopyBy after the handlers are in place.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Historics
{
    public class RequestPurchaseHist : HistoricAbstract
    {
        readonly TableAdapterField m_RequestId = new TableAdapterField(FieldsName.RequestId, FieldsDescription.RequestId, DbType.Int32);

        public RequestPurchaseHist() : base(Definition.TableName)
        {
            // The same handler is bound to both events, so a zero RequestId blocks updates as well
            // as inserts, unlike the other history classes.
            OnBeforeAdd += new TableAdapterEventHandler(RequestPurchaseHist_OnBeforeSave);
            OnBeforeUpdate += new TableAdapterEventHandler(RequestPurchaseHist_OnBeforeSave);
        }

        void RequestPurchaseHist_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            if (RequestId == 0) throw new Exception("Número da Requisição é obrigatório");
        }


        /// <summary>
        /// this() runs first, so the table name and the add/update checks are set up before CopyBy
        /// fills in the values.
        /// </summary>
        public RequestPurchaseHist(RequestPurchaseHist pRequestPurchaseHist) : this()
        {
            this.CopyBy(pRequestPurchaseHist);
        }

        public int RequestId
        {
            get
            {
                return m_RequestId.GetInt32();
            }
            set
            {
                m_RequestId.Value = value;
            }
        }

        public static void Add(HistSourceEnum sourceEnum, string hist, int requestId, int lineId = 0)
        {
            RequestPurchaseHist requestPurchaseHist = DBContractOne.CreateObject<RequestPurchaseHist>();
            requestPurchaseHist.RequestId = requestId;
            requestPurchaseHist.LineId = lineId;
            requestPurchaseHist.Hist = hist;
            requestPurchaseHist.SourceEnum = sourceEnum;
            requestPurchaseHist.Add();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RequestPurchaseHist");
        }

        public struct FieldsName
        {
            public static readonly string RequestId = "RequestId";

        }

        public struct FieldsDescription
        {
            public static readonly string RequestId = "Nº de Requisição";
        }
    }
}
