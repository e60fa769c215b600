/*
 * Maps a row holding a dimension code, a code of up to 10 characters and an initial and final
 * inactivity date, each in a readonly TableAdapterField. It adds no event handlers or validation,
 * so nothing here compares the two dates or checks the codes. A second constructor fills a new
 * instance from an existing one through the base CopyBy.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Settings.CenterCosts
{
    public class CenterCostPeriod : TableAdapter
    {

        /// <summary>
        /// Readonly only fixes which TableAdapterField object each slot refers to. Its Value still
        /// changes through the properties below.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        private readonly TableAdapterField m_DimCode = new TableAdapterField(FieldsName.DimCode, FieldsDescription.DimCode, DbType.Int32);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_DateInactivityInitial = new TableAdapterField(FieldsName.DateInactivityInitial, FieldsDescription.DateInactivityInitial, DbType.DateTime);
        private readonly TableAdapterField m_DateInactivityFinal = new TableAdapterField(FieldsName.DateInactivityFinal, FieldsDescription.DateInactivityFinal, DbType.DateTime);

        public struct Definition
        {
            public static string TableName = Prefix.DefaultTableName(nameof(CenterCostPeriod));
        }

        /// <summary>
        /// Passes false as the second base argument, as CenterCostUser and BranchItemGroup do,
        /// while the classification adapters pass true.
        /// </summary>
        public CenterCostPeriod() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// Chains to the parameterless base constructor, not to this(), so this constructor
        /// supplies no table name itself. What the instance ends up with is whatever CopyBy takes
        /// from the source.
        /// </summary>
        public CenterCostPeriod(CenterCostPeriod centerCostPeriod) : base()
        {
            base.CopyBy(centerCostPeriod);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int DimCode
        {
            get { return m_DimCode.GetInt32(); }
            set { m_DimCode.Value = value; }
        }

        public string OcrCode
        {
            get { return m_OcrCode.GetString(); }
            set { m_OcrCode.Value = value; }
        }

        public DateTime DateInactivityInitial
        {
            // Read through GetDateTime into a non-nullable DateTime, so callers always receive a
            // value and never null.
            get { return m_DateInactivityInitial.GetDateTime(); }
            set { m_DateInactivityInitial.Value = value; }
        }

        public DateTime DateInactivityFinal
        {
            get { return m_DateInactivityFinal.GetDateTime(); }
            set { m_DateInactivityFinal.Value = value; }
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string DimCode = nameof(DimCode);
            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string DateInactivityInitial = nameof(DateInactivityInitial);
            public static readonly string DateInactivityFinal = nameof(DateInactivityFinal);
        }

        /// <summary>
        /// Descriptions repeat the column names and do not go through LanguageExtension.i18n,
        /// unlike the classification adapters.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = nameof(Id);
            public static readonly string DimCode = nameof(DimCode);
            public static readonly string OcrCode = nameof(OcrCode);
            public static readonly string DateInactivityInitial = nameof(DateInactivityInitial);
            public static readonly string DateInactivityFinal = nameof(DateInactivityFinal);
        }
    }
}
