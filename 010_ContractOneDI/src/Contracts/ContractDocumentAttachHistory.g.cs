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
	
	public class ContractDocumentAttachHist : HistoricAbstract
	{
		private readonly TableAdapterField m_ContractDocumentAttachId = new TableAdapterField(FieldsName.ContractDocumentAttachId, FieldsDescription.ContractDocumentAttachId, DbType.Int32);
		private readonly TableAdapterField m_ContractDocumentId = new TableAdapterField(FieldsName.ContractDocumentId, FieldsDescription.ContractDocumentId, DbType.Int32);
		private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 200);
		private readonly TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 100);
		private readonly TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
		private readonly TableAdapterField m_ReleaseDate = new TableAdapterField(FieldsName.ReleaseDate, FieldsDescription.ReleaseDate, DbType.DateTime);
		private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
		private readonly TableAdapterField m_Source = new TableAdapterField(FieldsName.Source, FieldsDescription.Source, DbType.Int32);
		private readonly TableAdapterField m_SignProviderId = new TableAdapterField(FieldsName.SignProviderId, FieldsDescription.SignProviderId, DbType.Int32);
		private readonly TableAdapterField m_SignProviderName = new TableAdapterField(FieldsName.SignProviderName, FieldsDescription.SignProviderName, 200);
		
		public ContractDocumentAttachHist()
			: base(Definition.TableName)
		{
			base.OnBeforeAdd += new TableAdapterEventHandler(ContractDocumentAttachHist_OnBeforeAdd);
		}

		private void ContractDocumentAttachHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
		{
			Validate();
		}

		public int ContractDocumentAttachId
        {
            get { return m_ContractDocumentAttachId.GetInt32(); }
            set { m_ContractDocumentAttachId.Value = value; }
        }
		public int ContractDocumentId
        {
            get { return m_ContractDocumentId.GetInt32(); }
            set { m_ContractDocumentId.Value = value; }
        }
		public string FileName
        {
            get { return m_FileName.GetString(); }
            set { m_FileName.Value = value; }
        }
		public string ExtensionFile
        {
            get { return m_ExtensionFile.GetString(); }
            set { m_ExtensionFile.Value = value; }
        }
		public int ArchiveId
        {
            get { return m_ArchiveId.GetInt32(); }
            set { m_ArchiveId.Value = value; }
        }
		public DateTime ReleaseDate
        {
            get { return m_ReleaseDate.GetDateTime(); }
            set { m_ReleaseDate.Value = value; }
        }
		public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }
		public int Source
        {
            get { return m_Source.GetInt32(); }
            set { m_Source.Value = value; }
        }
		public int SignProviderId
        {
            get { return m_SignProviderId.GetInt32(); }
            set { m_SignProviderId.Value = value; }
        }
		public string SignProviderName
        {
            get { return m_SignProviderName.GetString(); }
            set { m_SignProviderName.Value = value; }
        }
		
		public void Validate()
        {

            if (Decimal.Zero.Equals(ContractDocumentAttachId))
                throw new Exception(LanguageExtension.i18n("Id do anexo do documento não informado"));

            if (Decimal.Zero.Equals(ContractDocumentId))
                throw new Exception(LanguageExtension.i18n("Id do documento não informado"));

            if (String.IsNullOrEmpty(FileName))
                throw new Exception(LanguageExtension.i18n("Nome do arquivo não informado"));

        }
		
		#region Definitions

		public struct Definition
		{
			public static readonly string TableName = Prefix.DefaultTableName("ContractDocumentAttachHist");
		}

		public struct FieldsName
		{
			public static readonly string ContractDocumentAttachId = "ContractDocumentAttachId";
			public static readonly string ContractDocumentId = "ContractDocumentId";
			public static readonly string FileName = "FileName";
			public static readonly string ExtensionFile = "ExtensionFile";
			public static readonly string ArchiveId = "ArchiveId";
			public static readonly string ReleaseDate = "ReleaseDate";
			public static readonly string Status = "Status";
			public static readonly string Source = "Source";
			public static readonly string SignProviderId = "SignProviderId";
			public static readonly string SignProviderName = "SignProviderName";
		}

		public struct FieldsDescription
		{
			public static readonly string ContractDocumentAttachId = LanguageExtension.i18n("Nº");
			public static readonly string ContractDocumentId = LanguageExtension.i18n("Nº Doc");
			public static readonly string FileName = LanguageExtension.i18n("Arquivo");
			public static readonly string ExtensionFile = LanguageExtension.i18n("Tipo arquivo");
			public static readonly string ArchiveId = LanguageExtension.i18n("Nº arquivo");
			public static readonly string ReleaseDate = LanguageExtension.i18n("Data de assinatura digital");
			public static readonly string Status = LanguageExtension.i18n("Status");
			public static readonly string Source = LanguageExtension.i18n("Origem");
			public static readonly string SignProviderId = LanguageExtension.i18n("Código prov. de assinatura");
			public static readonly string SignProviderName = LanguageExtension.i18n("Nome prov. de assinatura");
		}

		#endregion
	}
}
