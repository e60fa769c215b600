/*
 * Maps one row that links an approval substitute record to an approval place, with TableAdapter
 * fields for the row id, the substitute id and the place id. The public properties read and write
 * those fields, and PlaceEnum exposes the same stored integer as ApprovalPlaceEnum. Each add on
 * the adapter first raises OnBeforeAdd, which runs Validate. The copy constructor builds a fresh
 * instance with that handler wired and then copies another instance's values into it.
 */
using System;
using System.Data;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstitutePlace : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ApprovalSubstituteId = new TableAdapterField(FieldsName.ApprovalSubstituteId, FieldsDescription.ApprovalSubstituteId, DbType.Int32);
        private readonly TableAdapterField m_PlaceId = new TableAdapterField(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
        
        public ApprovalSubstitutePlace() : base(Definition.TableName, false)
        {
            // Hooks Validate into the adapter's add path, so every Add on this row runs it before
            // the insert.
            OnBeforeAdd += ApprovalSubstitutePattern_OnBeforeAdd;
        }

        private void ApprovalSubstitutePattern_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Chains to the default constructor first, so the OnBeforeAdd handler is attached before
        /// CopyBy copies the source values.
        /// </summary>
        public ApprovalSubstitutePlace(ApprovalSubstitutePlace approvalSubstitutePattern) : this()
        {
            CopyBy(approvalSubstitutePattern);
        }

        public struct Definition
        {
            /// <summary>
            /// The name is built by Prefix.DefaultTableName, and the raw SQL in
            /// ApprovalSubstituteService refers to the stored table as
            /// IV_C1_ApprovalSubstitutePlace.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalSubstitutePlace");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ApprovalSubstituteId = "ApprovalSubstituteId";
            public static readonly string PlaceId = "PlaceId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ApprovalSubstituteId = "ApprovalSubstituteId".i18n();
            public static readonly string PlaceId = "Local de Aprovação".i18n();
        }

        /// <summary>
        /// Identificador do registro
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Identificador do substituto de aprovação
        /// </summary>
        public int ApprovalSubstituteId
        {
            get { return m_ApprovalSubstituteId.GetInt32(); }
            set { m_ApprovalSubstituteId.Value = value; }
        }

        /// <summary>
        /// Identificador do local de aprovação
        /// </summary>
        public int PlaceId
        {
            get { return m_PlaceId.GetInt32(); }
            set { m_PlaceId.Value = value; }
        }

        /// <summary>
        /// Casts PlaceId straight to the enum, so a stored number with no matching member still
        /// yields an enum value instead of failing; the setter converts back and writes PlaceId.
        /// </summary>
        public ApprovalPlaceEnum PlaceEnum
        {
            get { return (ApprovalPlaceEnum)PlaceId; }
            set { PlaceId = value.To<int>(); }
        }

        public void Validate()
        {
            decimal valueZero = decimal.Zero;
            if(valueZero.Equals(ApprovalSubstituteId))
                throw new Exception("Código do modelo para substituto não informado".i18n());
        }
    }
}
