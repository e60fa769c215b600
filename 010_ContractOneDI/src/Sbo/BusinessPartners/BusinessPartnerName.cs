/*
 * A two-column read model holding a partner's code and name. BusinessPartnerRepository uses it as
 * the row type it fills from a query on the partner table.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BusinessPartnerName : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These descriptions are plain literals and are not passed through i18n, unlike those
            /// in the bank account adapter.
            /// </summary>
            public static readonly string CardCode = "Código";
            public static readonly string CardName = "Nome";
        }

        private readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 200);

        public override void Create()
        { }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }
    }
}
