/*
 * Maps the company's OPYM table to a typed object. Four TableAdapterField instances hold the
 * method's code, description, type and active flag, and string properties read and write them
 * unchanged. The parameterless constructor binds to the company database the current connection
 * names; the other binds to one the caller passes.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.PaymentMethods
{
    /// <summary>
    /// A payment method (OPYM). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class PaymentMethod : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OPYM";
        }

        public struct FieldsName
        {
            public static readonly string PayMethCod = "PayMethCod";
            public static readonly string Descript = "Descript";
            public static readonly string Type = "Type";
            public static readonly string Active = "Active";
        }

        public struct Description
        {
            public static readonly string PayMethCod = "PayMethCod";
            public static readonly string Descript = "Descript";
            public static readonly string Type = "Type";
            public static readonly string Active = "Active";
        }

        /// <summary>
        /// PayMethCod, text sized 15, is the only key, so a method is identified by its code rather
        /// than by a number.
        /// </summary>
        private readonly TableAdapterField m_PayMethCod = new TableAdapterField(FieldsName.PayMethCod, Description.PayMethCod, 15) { IsKey = true };
        private readonly TableAdapterField m_Descript = new TableAdapterField(FieldsName.Descript, Description.Descript, 100);
        /// <summary>
        /// Type and Active are single-character text fields handed back as raw strings. They get no
        /// conversion like the one Item.InvntItem makes through YesNoClass, so callers compare the
        /// stored characters themselves.
        /// </summary>
        private readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, Description.Type, 1);
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, Description.Active, 1);

        public PaymentMethod() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public PaymentMethod(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Empty override: calling Create runs no statement for OPYM.
        /// </summary>
        public override void Create()
        {
        }

        public string PayMethCod { get { return m_PayMethCod.GetString(); } set { m_PayMethCod.Value = value; } }
        public string Descript { get { return m_Descript.GetString(); } set { m_Descript.Value = value; } }
        public string Type { get { return m_Type.GetString(); } set { m_Type.Value = value; } }
        public string Active { get { return m_Active.GetString(); } set { m_Active.Value = value; } }
    }
}
