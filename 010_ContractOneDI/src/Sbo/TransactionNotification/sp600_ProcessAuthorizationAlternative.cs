/*
 * Stored procedure definition for the prefixed name ProcessAuthorizationAlternative, with
 * OnlyCreate set in the constructor. It has four Int32 fields: contract, measurement, installment
 * and down payment ids. Each field is exposed through an int property, and its name and display
 * description come from the two nested structs.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.TransactionNotification
{
	public class sp600_ProcessAuthorizationAlternative : StoredProcedure
	{
		/// <summary>
		/// The constants in FieldsName and FieldsDescription are passed to these fields as their
		/// name and description. Renaming a FieldsName entry changes the name that field uses.
		/// </summary>
		private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
		private readonly TableAdapterField m_MeansumentId = new TableAdapterField(FieldsName.MeansumentId, FieldsDescription.MeansumentId, DbType.Int32);
		private readonly TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32);
		private readonly TableAdapterField m_DownPaymentId = new TableAdapterField(FieldsName.DownPaymentId, FieldsDescription.DownPaymentId, DbType.Int32);

		public sp600_ProcessAuthorizationAlternative() : base(Prefix.DefaultTableName("ProcessAuthorizationAlternative"), "sp600_ProcessAuthorizationAlternative")
		{
			OnlyCreate = true;
		}

		public struct FieldsName
		{
			public static readonly string ContractId = "ContractId";
			public static readonly string MeansumentId = "MeansumentId";
			public static readonly string InstallmentId = "InstallmentId";
			public static readonly string DownPaymentId = "DownPaymentId";
		}

		public struct FieldsDescription
		{
			public static readonly string ContractId = "Contrato";
			public static readonly string MeansumentId = "Medição";
			public static readonly string InstallmentId = "Parcela";
			public static readonly string DownPaymentId = "Adiantamento";
		}

		/// <summary>
		/// Each getter reads through GetInt32 on its field, and each setter stores the int as that
		/// field's Value.
		/// </summary>
		public int ContractId
		{
			get { return m_ContractId.GetInt32(); }
			set { m_ContractId.Value = value; }
		}

		public int MeansumentId
		{
			get { return m_MeansumentId.GetInt32(); }
			set { m_MeansumentId.Value = value; }
		}

		public int InstallmentId
		{
			get { return m_InstallmentId.GetInt32(); }
			set { m_InstallmentId.Value = value; }
		}

		public int DownPaymentId
		{
			get { return m_DownPaymentId.GetInt32(); }
			set { m_DownPaymentId.Value = value; }
		}
	}
}
