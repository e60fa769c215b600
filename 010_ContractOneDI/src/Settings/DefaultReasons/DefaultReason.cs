/*
 * Describes a default reason: a text of up to 240 characters tied to the place in the workflow
 * where it can be chosen. PlaceId is stored as an integer and exposed as DefaultReasonPlaceEnum
 * through PlaceEnum. Validate checks place, presence and length, and DefaultReasonService calls it
 * before adding or updating.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;
using System.Text;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.DefaultReasons
{
    public class DefaultReason : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DefaultReason");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string PlaceId = "PlaceId";
            public static readonly string Reason = "Reason";
       
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string PlaceId = "Local".i18n();
            public static readonly string Reason = "Motivo".i18n();
        }

        /// <summary>
        /// The 240 given to Reason becomes m_Reason.Size, the limit Validate enforces.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_PlaceId = new TableAdapterField(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
        readonly TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 240);

        public DefaultReason() : base(Definition.TableName, true)
        {
            
        }

        /// <summary>
        /// Chains to this() and then copies every value from the given reason.
        /// </summary>
        public DefaultReason(DefaultReason defaultReasonCancellation) : this()
        {
            CopyBy(defaultReasonCancellation);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int PlaceId
        {
            get { return m_PlaceId.GetInt32(); }
            set { m_PlaceId.Value = value; }
        }

        public DefaultReasonPlaceEnum PlaceEnum
        {
            // A plain cast with no range check, so an integer outside the enum still comes back as
            // that raw value.
            get { return (DefaultReasonPlaceEnum)PlaceId; }
            set { PlaceId = (int)value; }
        }

        public string Reason
        {
            get { return m_Reason.GetString(); }
            set { m_Reason.Value = value; }
        }

        /// <summary>
        /// The checks run in order and the first failure throws. For a Reason of 250 characters
        /// with a valid place, the message reports 240 as the limit and 250 as the current total.
        /// </summary>
        public void Validate()
        {
            if (IsPlaceNone()) throw new Exception("Local não informado.".i18n());
            // An empty or null Reason stops here, before the length check could read Length on a
            // null.
            if (string.IsNullOrEmpty(Reason)) throw new Exception("Motivo não informado.".i18n());
            if (Reason.Length > m_Reason.Size) throw new Exception("Campo {0} não pode conter mais que {1} caracteres. Total atual: [{2}].".i18n(FieldsDescription.Reason, m_Reason.Size, Reason.Length));
        }

        /// <summary>
        /// These helpers compare PlaceEnum with a single enum member each. None is what Validate
        /// rejects.
        /// </summary>
        public bool IsPlaceNone()                    => DefaultReasonPlaceEnum.None.Equals(PlaceEnum);
        public bool IsPlaceMeasurementCancel()       => DefaultReasonPlaceEnum.MeasurementCancel.Equals(PlaceEnum);
        public bool IsPlaceDisagreementCreate()      => DefaultReasonPlaceEnum.DisagreementCreate.Equals(PlaceEnum);
    }
}
