using System;
using System.Data;
using Obberel.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.ServiceLayer.B1Slayer;
using B1SLayer;

namespace ContractOne.DI.Contracts
{
	using Historics;
	using ContractOne.Common;
	using ContractOne.Common.Localizations;
	
	public class ContractDocumentHist : HistoricAbstract
	{
		private readonly TableAdapterField m_ContractDocumentId = new TableAdapterField(FieldsName.ContractDocumentId, FieldsDescription.ContractDocumentId, DbType.Int32);
		private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
		private readonly TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
		private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
		private readonly TableAdapterField m_NeedAttach = new TableAdapterField(FieldsName.NeedAttach, FieldsDescription.NeedAttach, DbType.Boolean);
		private readonly TableAdapterField m_NeedAttachInTheLastMeasurement = new TableAdapterField(FieldsName.NeedAttachInTheLastMeasurement, FieldsDescription.NeedAttachInTheLastMeasurement, DbType.Boolean);
		private readonly TableAdapterField m_PaymentBlock = new TableAdapterField(FieldsName.PaymentBlock, FieldsDescription.PaymentBlock, DbType.Boolean);
		
		public ContractDocumentHist()
			: base(Definition.TableName)
		{
			base.OnBeforeAdd += new TableAdapterEventHandler(ContractDocumentHist_OnBeforeAdd);
		}

		private void ContractDocumentHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
		{
			Validate();
		}

		public int ContractDocumentId
        {
            get { return m_ContractDocumentId.GetInt32(); }
            set { m_ContractDocumentId.Value = value; }
        }
		public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }
		public int TypeDocumentId
        {
            get { return m_TypeDocumentId.GetInt32(); }
            set { m_TypeDocumentId.Value = value; }
        }
		public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }
		public bool NeedAttach
        {
            get { return m_NeedAttach.GetBoolean(); }
            set { m_NeedAttach.Value = value; }
        }
		public bool NeedAttachInTheLastMeasurement
        {
            get { return m_NeedAttachInTheLastMeasurement.GetBoolean(); }
            set { m_NeedAttachInTheLastMeasurement.Value = value; }
        }
		public bool PaymentBlock
        {
            get { return m_PaymentBlock.GetBoolean(); }
            set { m_PaymentBlock.Value = value; }
        }
		
		public void Validate()
        {
            if (decimal.Zero.Equals(ContractId))
                throw new Exception(LanguageExtension.i18n("Não definido id do contrato."));
            
			if(string.IsNullOrEmpty(Description))
                throw new Exception(LanguageExtension.i18n("Não definido descrição do documento requerido."));
        }
		#region Definitions

		public struct Definition
		{
			public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentHist");
		}

		public struct FieldsName
		{
			public static readonly string ContractDocumentId = "ContractDocumentId";
			public static readonly string ContractId = "ContractId";
			public static readonly string TypeDocumentId = "TypeDocumentId";
			public static readonly string Description = "Description";
			public static readonly string NeedAttach = "NeedAttach";
			public static readonly string NeedAttachInTheLastMeasurement = "NeedAttachInTheLastMeasurement";
			public static readonly string PaymentBlock = "PaymentBlock";
		}

		public struct FieldsDescription
		{
			public static readonly string ContractDocumentId = LanguageExtension.i18n("Código");
			public static readonly string ContractId = LanguageExtension.i18n("Contrato");
			public static readonly string TypeDocumentId = LanguageExtension.i18n("Tipo de Documento");
			public static readonly string Description = LanguageExtension.i18n("Descrição");
			public static readonly string NeedAttach = LanguageExtension.i18n("Obrigar anexo na medição");
			public static readonly string NeedAttachInTheLastMeasurement = LanguageExtension.i18n("Obg. Anexo na últ. medição");
			public static readonly string PaymentBlock = LanguageExtension.i18n("Bloqueio de Pagamento");
		}

		#endregion
	}
}
