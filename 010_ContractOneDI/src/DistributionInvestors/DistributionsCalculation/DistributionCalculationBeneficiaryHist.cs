/*
 * Maps one history entry onto typed properties backed by TableAdapterFields. Each entry is linked
 * by integer ids to DistributionCalculationHistId and DistributionCalculationBeneficiaryId, and
 * holds free text, an added date and optional file name, path and extension columns. Validate
 * collects every missing required value into one list and throws a single ArgumentException naming
 * all of them, so a caller sees each problem at once. Unlike DistributionCalculationBeneficiary,
 * the constructor attaches no event handlers, and nothing in this file calls Validate, so callers
 * run it themselves.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationBeneficiaryHist : TableAdapter
    {
        #region Nomes
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationBeneficiaryHist");
        }

        public struct FieldsName
        {
            public readonly static string Id = "Id";
            public readonly static string DistributionCalculationHistId = "DistributionCalculationHistId";
            public readonly static string DistributionCalculationBeneficiaryId = "DistributionCalculationBeneficiaryId";
            public readonly static string DocEntry = "DocEntry";
            public readonly static string Hist = "Hist";
            public readonly static string DateAdd = "DateAdd";
            public readonly static string PayloadName = "PayloadName";
            public readonly static string PayloadPath = "PayloadPath";
            public readonly static string PayloadExtension = "PayloadExtension";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// This caption is a literal and is not passed through LanguageExtension.i18n, unlike
            /// every other caption in this struct.
            /// </summary>
            public readonly static string Id = "Nº";
            public readonly static string DistributionCalculationHistId = LanguageExtension.i18n("Cód. Hist. Distribuição");
            public readonly static string DistributionCalculationBeneficiaryId = LanguageExtension.i18n("Distribuição Benef.");
            public readonly static string DocEntry = LanguageExtension.i18n("Nº Documento");
            public readonly static string Hist = LanguageExtension.i18n("Histórico");
            public readonly static string DateAdd = LanguageExtension.i18n("Data de Adição");
            public readonly static string PayloadName = LanguageExtension.i18n("Nome do arquivo");
            public readonly static string PayloadPath = LanguageExtension.i18n("Caminho");
            public readonly static string PayloadExtension = LanguageExtension.i18n("Extensão");
        }
        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationHistId = new TableAdapterField(FieldsName.DistributionCalculationHistId, FieldsDescription.DistributionCalculationHistId, DbType.Int32);
        private readonly TableAdapterField m_DistributionCalculationBeneficiaryId = new TableAdapterField(FieldsName.DistributionCalculationBeneficiaryId, FieldsDescription.DistributionCalculationBeneficiaryId, DbType.Int32);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// Hist is declared with 4000, far more than the 100 and 10 of the payload columns;
        /// Validate checks only that it is not blank, not its length.
        /// </summary>
        private readonly TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 4000);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_PayloadName = new TableAdapterField(FieldsName.PayloadName, FieldsDescription.PayloadName, 100);
        private readonly TableAdapterField m_PayloadPath = new TableAdapterField(FieldsName.PayloadPath, FieldsDescription.PayloadPath, 100);
        private readonly TableAdapterField m_PayloadExtension = new TableAdapterField(FieldsName.PayloadExtension, FieldsDescription.PayloadExtension, 10);

        /// <summary>
        /// Passes the table name and false to the base and does nothing else, so an instance
        /// carries no add, update or remove behaviour of its own.
        /// </summary>
        public DistributionCalculationBeneficiaryHist() : base(Definition.TableName, false)
        {
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DistributionCalculationHistId
        {
            get => m_DistributionCalculationHistId.GetInt32();
            set => m_DistributionCalculationHistId.Value = value;
        }

        public int DistributionCalculationBeneficiaryId
        {
            get => m_DistributionCalculationBeneficiaryId.GetInt32();
            set => m_DistributionCalculationBeneficiaryId.Value = value;
        }

        public int DocEntry
        {
            get => m_DocEntry.GetInt32();
            set => m_DocEntry.Value = value;
        }

        public string Hist
        {
            get => m_Hist.GetString();
            set => m_Hist.Value = value;
        }

        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        public string PayloadName
        {
            get => m_PayloadName.GetString();
            set => m_PayloadName.Value = value;
        }

        public string PayloadPath
        {
            get => m_PayloadPath.GetString();
            set => m_PayloadPath.Value = value;
        }

        public string PayloadExtension
        {
            get => m_PayloadExtension.GetString();
            set => m_PayloadExtension.Value = value;
        }

        /// <summary>
        /// Four values are required. The two link ids must not be 0, Hist must not be null, empty
        /// or whitespace, and DateAdd must not be DateTime.MinValue, which is the default DateTime.
        /// DocEntry and the three payload columns are not checked and may stay unset.
        /// </summary>
        public void Validate()
        {
            var lErros = new List<string>();

            if (DistributionCalculationHistId == 0)
                lErros.Add(LanguageExtension.i18n("Código do histórico da distribuição não informado."));

            if (DistributionCalculationBeneficiaryId == 0)
                lErros.Add(LanguageExtension.i18n("Código do beneficiário da distribuição não informado."));

            if (string.IsNullOrWhiteSpace(Hist))
                lErros.Add(LanguageExtension.i18n("Histórico não informado."));

            if (DateAdd == DateTime.MinValue)
                lErros.Add(LanguageExtension.i18n("Data de adição não informada."));

            // Example: with DistributionCalculationHistId 0 and Hist set to two spaces, the
            // message is the heading, a newline, the history-id error, a newline, then the Hist
            // error, following the order of the checks above. When every check passes, the method
            // returns without throwing.
            if (lErros.Any())
            {
                // Environment.NewLine is used both as the break after the heading and as the
                // separator for string.Join, so each error ends up on its own line.
                var lErrosFormatados = Environment.NewLine;
                var lMensagem = LanguageExtension.i18n("Histórico do beneficiário da distribuição:") + lErrosFormatados + string.Join(lErrosFormatados, lErros);

                throw new ArgumentException(lMensagem);
            }
        }
    }
}
