/*
 * Holds one history row for an undertaking on top of HistoricAbstract, keyed by UndertakingId and
 * carrying the Code and Name. The handler wired in the constructor runs Validate before each
 * insert, so all three values must be set before the row is added.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings
{
    public class UndertakingHist : HistoricAbstract
    {
        public UndertakingHist() : base(Definition.TableName)
        {
            OnBeforeAdd += UndertakingHist_OnBeforeAdd;
        }

        private void UndertakingHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);

        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        public void Validate()
        {
            decimal zero = Decimal.Zero;

            // Comparing through decimal is the same as testing UndertakingId == 0. The checks run
            // in order, so a row missing everything reports the Id first, then Code, then Name.
            if (zero.Equals((decimal)UndertakingId))
                throw new Exception("Id do empreendimento não informado");

            if (string.IsNullOrEmpty(Code))
                throw new Exception("Código não informado");

            if (string.IsNullOrEmpty(Name))
                throw new Exception("Nome não informado");
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingHist");
        }

        public struct FieldsName
        {
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike Undertaking's column descriptions, these labels and the Validate messages are
            /// used as written, without i18n.
            /// </summary>
            public static readonly string UndertakingId = "Empreendimento";
            public static readonly string Code = "Código";
            public static readonly string Name = "Nome";
        }
    }
}
