/*
 * Maps one row of the ContractAdditiveDifference table to typed properties: each public property
 * reads or writes the Value of a private TableAdapterField, and that field is declared with the
 * column name from FieldsName and the caption from FieldsDescription. A row pairs a destination
 * additive id with a source additive id and holds the decimal total of their difference.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveDifference : TableAdapter
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveDifference");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string AdditiveDestId = "AdditiveDestId";
            public static readonly string AdditiveSourceId = "AdditiveSourceId";
            public static readonly string DifferenceTotal = "DifferenceTotal";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These captions are plain interpolated literals and are not passed through i18n(), so
            /// they show as written in every language.
            /// </summary>
            public static readonly string Id = $"Código";
            public static readonly string AdditiveDestId = $"Aditivo de Diferença";
            public static readonly string AdditiveSourceId = $"Aditivo de Origem";
            public static readonly string DifferenceTotal = $"Total da Diferença";
        }

        #region Campos

        /// <summary>
        /// Only the Id field receives the extra size, scale and two flag arguments; the other
        /// fields use the shorter constructors.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true );
        private readonly TableAdapterField m_AdditiveDestId = new TableAdapterField(FieldsName.AdditiveDestId, FieldsDescription.AdditiveDestId, DbType.Int32);
        private readonly TableAdapterField m_AdditiveSourceId = new TableAdapterField(FieldsName.AdditiveSourceId, FieldsDescription.AdditiveSourceId, DbType.Int32);
        /// <summary>
        /// The decimal column is declared with the arguments 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_DifferenceTotal = new TableAdapterField(FieldsName.DifferenceTotal, FieldsDescription.DifferenceTotal, DbType.Decimal, 18, 6);
        #endregion

        /// <summary>
        /// Getters convert the stored Value through the typed accessor (GetInt32 or GetDecimal),
        /// while setters store the raw value, so reads always come back typed.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        public int AdditiveDestId { get => m_AdditiveDestId.GetInt32();  set => m_AdditiveDestId.Value = value; }

        public int AdditiveSourceId { get => m_AdditiveSourceId.GetInt32(); set => m_AdditiveSourceId.Value = value; }

        public decimal DifferenceTotal { get => m_DifferenceTotal.GetDecimal();  set => m_DifferenceTotal.Value = value; }

        /// <summary>
        /// Passes the table name and false to the base constructor, which binds this adapter to its
        /// table.
        /// </summary>
        public ContractAdditiveDifference() : base(Definition.TableName, false) { }

        /// <summary>
        /// Chains to this() so the table binding is set up first, then CopyBy fills this instance
        /// from the given one.
        /// </summary>
        public ContractAdditiveDifference(ContractAdditiveDifference contractAdditiveDifference) : this()
        {
            this.CopyBy(contractAdditiveDifference);
        }
    }
}
