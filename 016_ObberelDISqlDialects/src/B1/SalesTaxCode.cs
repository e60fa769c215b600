/*
 * Exposes one sales tax code of the company as Code, Name and Rate, with Code as the only key.
 * Rate is declared as DbType.Decimal and read and written as decimal, so fractional rates are kept
 * without floating-point rounding. Construction follows the pattern of the other adapters: a
 * company database plus the table name. Create is empty.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.SalesTaxCode
{
    /// <summary>
    /// A sales tax code of the company (OSTC). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class TaxCode : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = "OSTC";
        }

        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string Rate = "Rate";
        }

        public struct Description
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string Rate = "Rate";
        }

        /// <summary>
        /// Declared with 8, the same as the TaxCode columns of TaxCodeDetermination and
        /// CfopDetermination.
        /// </summary>
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, Description.Code, 8) { IsKey = true };
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 100);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, Description.Rate, DbType.Decimal);

        public TaxCode() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public TaxCode(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string Code { get { return m_Code.GetString(); } set { m_Code.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public decimal Rate { get { return m_Rate.GetDecimal(); } set { m_Rate.Value = value; } }
    }
}
