/*
 * Maps the TransControl table, holding an Id, a TransId and an OrderId, onto typed properties
 * through the TableAdapter base class.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Sbo
{
	public class TransControl : TableAdapter
	{
		/// <summary>
		/// Id is declared with the extra arguments 11, 0, true, true, unlike the other two fields,
		/// which give only name, description and type.
		/// </summary>
		private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
		private TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, FieldsDescription.TransId, DbType.Int32);
		private TableAdapterField m_OrderId = new TableAdapterField(FieldsName.OrderId, FieldsDescription.OrderId, DbType.Int32);


		public TransControl() : base(Definition.TableName, false) { }
		/// <summary>
		/// Runs the parameterless constructor first, so the table name is set before CopyBy fills
		/// values from the source.
		/// </summary>
		public TransControl(TransControl pTransactionControl) : this() { CopyBy(pTransactionControl); }

		#region Properties
		public int Id
		{ get { return this.m_Id.GetInt32(); } set { this.m_Id.Value = value; } }

		public int TransId
		{ get { return this.m_TransId.GetInt32(); } set { this.m_TransId.Value = value; } }
		public int OrderId
		{ get { return this.m_OrderId.GetInt32(); } set { this.m_OrderId.Value = value; } }
		#endregion


		public struct Definition
		{
			/// <summary>
			/// The table name is passed through Prefix.DefaultTableName rather than used as
			/// written.
			/// </summary>
			public static readonly string TableName = Prefix.DefaultTableName("TransControl");
		}

		/// <summary>
		/// These names are the column names the field definitions use and that queries outside the
		/// class can refer to.
		/// </summary>
		public struct FieldsName
		{
			// Definindo o nome dos campos
			public static readonly string Id = "Id";
			public static readonly string TransId = "TransId";
			public static readonly string OrderId = "OrderId";
		}
		public struct FieldsDescription
		{
			// Definindo a descrição dos campos
			public static readonly string Id = "Código";
			public static readonly string TransId = "TransId";
			public static readonly string OrderId = "Nº do Pedido";
		}
	}
}
