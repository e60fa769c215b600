/*
 * Maps one row of the purchase tax-model table to typed properties: each property reads or writes
 * a TableAdapterField whose column name and localized label come from the nested FieldsName and
 * FieldsDescription structs, and whose table name comes from Definition. The default constructor
 * subscribes Validate to the adapter's before-add and before-update events. An add or update that
 * raises those events therefore first checks that the usage and sequence codes are non-zero and
 * that no other row of the same company already uses the same SapUseId.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Settings.TaxModelUsers
{
    public class PurchaseTaxModelUser : TableAdapter
    {

        /// <summary>
        /// Id is the only field built with the extra flag arguments; the other fields pass just
        /// name, label and either a DbType or a single number.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_SapUseId = new TableAdapterField(FieldsName.SapUseId, FieldsDescription.SapUseId, DbType.Int32);
        private readonly TableAdapterField m_SapUseName = new TableAdapterField(FieldsName.SapUseName, FieldsDescription.SapUseName, 100);
        private readonly TableAdapterField m_SeqCode = new TableAdapterField(FieldsName.SeqCode, FieldsDescription.SeqCode, DbType.Int16);
        private readonly TableAdapterField m_SeqName = new TableAdapterField(FieldsName.SeqName, FieldsDescription.SeqName, 100);

        public PurchaseTaxModelUser() : base(Definition.TableName, true)
        {
            // Validate throws on bad data, and because it runs inside these handlers the exception
            // propagates out of the add or update call that raised the event.
            OnBeforeAdd += PurchaseTaxModelUser_OnBeforeAdd;
            OnBeforeUpdate += PurchaseTaxModelUser_OnBeforeUpdate;
        }

        public PurchaseTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser)
        {
            base.CopyBy(purchaseTaxModelUser);
        }

        void PurchaseTaxModelUser_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        void PurchaseTaxModelUser_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Each property is a thin typed wrapper: the getter converts the field's stored value with
        /// GetInt32, GetString or GetInt16, and the setter assigns the value to the field
        /// unchanged.
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int CompanyId
        {
            get
            {
                return m_CompanyId.GetInt32();
            }
            set
            {
                m_CompanyId.Value = value;
            }
        }

        public int SapUseId
        {
            get
            {
                return m_SapUseId.GetInt32();
            }
            set
            {
                m_SapUseId.Value = value;
            }
        }

        public string SapUseName
        {
            get
            {
                return m_SapUseName.GetString();
            }
            set
            {
                m_SapUseName.Value = value;
            }
        }

        /// <summary>
        /// SeqCode is a short, matching the Int16 DbType declared for its field.
        /// </summary>
        public short SeqCode
        {
            get
            {
                return m_SeqCode.GetInt16();
            }
            set
            {
                m_SeqCode.Value = value;
            }
        }

        public string SeqName
        {
            get
            {
                return m_SeqName.GetString();
            }
            set
            {
                m_SeqName.Value = value;
            }
        }

        /// <summary>
        /// Definition, FieldsName and FieldsDescription hold static strings so that table and
        /// column names can be referenced without an instance, for example when building queries
        /// against this type.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("PurchaseTaxModelUser");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string SapUseId = "SapUseId";
            public static readonly string SapUseName = "SapUseName";
            public static readonly string SeqCode = "SeqCode";
            public static readonly string SeqName = "SeqName";
        }

        /// <summary>
        /// The i18n calls run when the struct's static fields are initialized, which happens before
        /// the first access to any of them, so the labels are translated once and then reused.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string CompanyId = "Entidade".i18n();
            public static readonly string SapUseId = "Cód. Utilização".i18n();
            public static readonly string SapUseName = "Utilização".i18n();
            public static readonly string SeqCode = "Cód. Sequência".i18n();
            public static readonly string SeqName = "Sequência".i18n();
        }

        /// <summary>
        /// Validate is public, so callers can also run it directly; it reads the current property
        /// values and throws a localized Exception at the first rule that fails.
        /// </summary>
        public void Validate()
        {
            // SapUseId and SeqCode are converted to decimal and compared with this zero, so a
            // value of 0 counts as missing.
            decimal length = 0;

            // A zero usage is rejected only when Verify.IsBrCompany() is true, whereas a zero
            // sequence is rejected for any company.
            if (length.Equals(SapUseId) && Verify.IsBrCompany())
            {
                throw new Exception("Utilização não pode ser nula!".i18n());
            }

            if (length.Equals(SeqCode))
            {
                throw new Exception("Sequência não pode ser nula!".i18n());
            }

            // The duplicate check loads every stored row and scans the rows in memory.
            List<PurchaseTaxModelUser> checkPurchaseTaxModelUsers = DBContractOne.GetAll<PurchaseTaxModelUser>();

            foreach (var checkPurchaseTaxModelUser in checkPurchaseTaxModelUsers)
            {
                // A row collides only when it has the same SapUseId and CompanyId but a different
                // Id, so updating a row never conflicts with itself. For example, saving a record
                // with Id 0 and SapUseId 5 for company 2 fails if any stored row of company 2
                // already has SapUseId 5.
                if (checkPurchaseTaxModelUser.SapUseId == SapUseId && checkPurchaseTaxModelUser.Id != Id && checkPurchaseTaxModelUser.CompanyId == CompanyId)
                {
                    throw new Exception("Utilização já está em uso!".i18n());
                }
            }
        }
    }
}
