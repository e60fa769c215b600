/*
 * Defines the table of distribution release types. Each record holds a name, a type and subtype,
 * calculation settings, a value origin, and either an item/usage code pair or a withholding tax
 * code, all kept in TableAdapterField objects that the typed properties read and write. The
 * constructor wires four event hooks. After the table is created, the class seeds eight system
 * records. Before every add or update, it validates the record and adjusts some fields. Before a
 * remove, it blocks records flagged System. Each int property and its enum twin share one backing
 * field, so the validation rules see the same stored value through either one.
 */
using System;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using SapHanaServiceLayerClient.Domain;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class DistributionReleaseType : TableAdapter
    {
        /// <summary>
        /// The table name is built by the Prefix helper from "DistributionReleaseType". It is
        /// static readonly, so it is computed once per process.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("DistributionReleaseType");
        }

        #region FIELDS
        /// <summary>
        /// Column names passed to the TableAdapterField instances below. Each matches the public
        /// property of the same name.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string Inactive = "Inactive";
            public static readonly string Type = "Type";
            public static readonly string SubType = "SubType";
            public static readonly string CalcPercent = "CalcPercent";
            public static readonly string CalcMethod = "CalcMethod";
            public static readonly string CalcOrigin = "CalcOrigin";
            public static readonly string ValueOrigin = "ValueOrigin";
            public static readonly string WithholdingTax = "WithholdingTax";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string UsageCode = "UsageCode";
            public static readonly string System = "System";

        }

        /// <summary>
        /// Each label goes through i18n once, when the struct's static fields are initialized. It
        /// is translated in whatever language is active at that moment, not on every lookup.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string Inactive = "Inativo".i18n();
            public static readonly string Type = "Tipo".i18n();
            public static readonly string SubType = "SubTipo".i18n();
            public static readonly string CalcPercent = "% de Cálculo".i18n();
            public static readonly string CalcMethod = "Método de Cálculo".i18n();
            public static readonly string CalcOrigin = "Somar/Abater De".i18n();
            public static readonly string ValueOrigin = "Origem do Valor".i18n();
            public static readonly string ItemCode = "Cod.Item".i18n();
            public static readonly string UsageCode = "Utilização".i18n();
            public static readonly string WithholdingTax = "Cod. Imposto Retido".i18n();
            public static readonly string System = "Sistema".i18n();
        }

        #endregion
        /// <summary>
        /// Only Id is built with the extra trailing arguments. Name, ItemCode and WithholdingTax
        /// pass a number where the other fields pass a DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);
        private readonly TableAdapterField m_Inactive = new TableAdapterField(FieldsName.Inactive, FieldsDescription.Inactive, DbType.Boolean);
        private readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private readonly TableAdapterField m_SubType = new TableAdapterField(FieldsName.SubType, FieldsDescription.SubType, DbType.Int32);
        private readonly TableAdapterField m_CalcPercent = new TableAdapterField(FieldsName.CalcPercent, FieldsDescription.CalcPercent, DbType.Decimal, 13, 6);
        private readonly TableAdapterField m_CalcMethod = new TableAdapterField(FieldsName.CalcMethod, FieldsDescription.CalcMethod, DbType.Int32);
        private readonly TableAdapterField m_CalcOrigin = new TableAdapterField(FieldsName.CalcOrigin, FieldsDescription.CalcOrigin, DbType.Int32);
        private readonly TableAdapterField m_ValueOrigin = new TableAdapterField(FieldsName.ValueOrigin, FieldsDescription.ValueOrigin, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 20);
        private readonly TableAdapterField m_UsageCode = new TableAdapterField(FieldsName.UsageCode, FieldsDescription.UsageCode, DbType.Int32);
        private readonly TableAdapterField m_WithholdingTax = new TableAdapterField(FieldsName.WithholdingTax, FieldsDescription.WithholdingTax, 30);
        private readonly TableAdapterField m_System = new TableAdapterField(FieldsName.System, FieldsDescription.System, DbType.Boolean);

        /// <summary>
        /// Every instance registers the same four handlers. Add and update share one validation
        /// handler, so a record is checked the same way whether it is new or edited.
        /// </summary>
        public DistributionReleaseType() : base(Definition.TableName, false)
        {
            this.OnAfterCreate += OnOnAfterCreate;
            this.OnBeforeAdd += DistributionReleaseType_OnBeforeSave;
            this.OnBeforeUpdate += DistributionReleaseType_OnBeforeSave;
            this.OnBeforeRemove += OnOnBeforeRemove;
        }

        /// <summary>
        /// Reads the System flag of the instance being removed. The records seeded by
        /// InsertOrUpdateSystemReleaseType set it to true, so they are refused here. Other records
        /// are blocked only if their own System value is true.
        /// </summary>
        private void OnOnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            if (System) throw new Exception("Tipo de Lançamento do Sistema não pode ser removido".i18n());
        }

        /// <summary>
        /// Builds eight fixed system records and upserts each one. It ignores the state of the
        /// instance it is called on, because every record is a fresh object from
        /// Factory.DBContractOne. Ids and names come from BaseReleaseTypeEnum, and types come from
        /// the matching ReleaseTypeEnum member. All eight share SubType General, CalcOrigin and
        /// CalcMethod None, System true, Inactive false, empty item and tax codes, and UsageCode 0.
        /// Running it again rewrites every field of the stored system rows, so a system type a user
        /// had marked inactive becomes active again.
        /// </summary>
        public void InsertOrUpdateSystemReleaseType()
        {
            // The global:: prefix is needed because this class's property named System hides the
            // System namespace inside its members.
            var lstDistributionReleaseType = new global::System.Collections.Generic.List<DistributionReleaseType>();

            var objDistributionReleaseType = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType.Id = BaseReleaseTypeEnum.AccountingBase.To<int>();
            objDistributionReleaseType.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.AccountingBase);
            objDistributionReleaseType.TypeEnum = ReleaseTypeEnum.AccountingBase;
            objDistributionReleaseType.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            // Only this first record takes its value from an accounting account balance, and only
            // the third from CalculatedBase. The other six use PreviousBase.
            objDistributionReleaseType.ValueOriginEnum = ReleaseValueOriginEnum.AccountingAccountBalance;
            objDistributionReleaseType.SubTypeEnum = ReleaseSubTypeEnum.General;
            // Setting System to true is what makes OnOnBeforeRemove refuse to delete these records
            // later.
            objDistributionReleaseType.System = true;
            objDistributionReleaseType.Inactive = false;
            objDistributionReleaseType.WithholdingTax = string.Empty;
            objDistributionReleaseType.ItemCode = string.Empty;
            objDistributionReleaseType.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType);

            var objDistributionReleaseType1 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType1.Id = BaseReleaseTypeEnum.SubTotalAccountingProfitOrLoss.To<int>();
            objDistributionReleaseType1.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.SubTotalAccountingProfitOrLoss);
            objDistributionReleaseType1.TypeEnum = ReleaseTypeEnum.SubTotalAccountingProfitOrLoss;
            objDistributionReleaseType1.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType1.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType1.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType1.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType1.System = true;
            objDistributionReleaseType1.Inactive = false;
            objDistributionReleaseType1.WithholdingTax = string.Empty;
            objDistributionReleaseType1.ItemCode = string.Empty;
            objDistributionReleaseType1.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType1);

            var objDistributionReleaseType2 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType2.Id = BaseReleaseTypeEnum.CalculatedBase.To<int>();
            objDistributionReleaseType2.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.CalculatedBase);
            objDistributionReleaseType2.TypeEnum = ReleaseTypeEnum.CalculatedBase;
            objDistributionReleaseType2.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType2.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType2.ValueOriginEnum = ReleaseValueOriginEnum.CalculatedBase;
            objDistributionReleaseType2.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType2.System = true;
            objDistributionReleaseType2.Inactive = false;
            objDistributionReleaseType2.WithholdingTax = string.Empty;
            objDistributionReleaseType2.ItemCode = string.Empty;
            objDistributionReleaseType2.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType2);

            var objDistributionReleaseType3 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType3.Id = BaseReleaseTypeEnum.AccountingProfitOrLoss.To<int>();
            objDistributionReleaseType3.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.AccountingProfitOrLoss);
            objDistributionReleaseType3.TypeEnum = ReleaseTypeEnum.AccountingProfitOrLoss;
            objDistributionReleaseType3.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType3.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType3.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType3.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType3.System = true;
            objDistributionReleaseType3.Inactive = false;
            objDistributionReleaseType3.WithholdingTax = string.Empty;
            objDistributionReleaseType3.ItemCode = string.Empty;
            objDistributionReleaseType3.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType3);

            var objDistributionReleaseType4 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType4.Id = BaseReleaseTypeEnum.DistributionBase.To<int>();
            objDistributionReleaseType4.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.DistributionBase);
            objDistributionReleaseType4.TypeEnum = ReleaseTypeEnum.DistributionBase;
            objDistributionReleaseType4.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType4.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType4.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType4.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType4.System = true;
            objDistributionReleaseType4.Inactive = false;
            objDistributionReleaseType4.WithholdingTax = string.Empty;
            objDistributionReleaseType4.ItemCode = string.Empty;
            objDistributionReleaseType4.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType4);

            var objDistributionReleaseType5 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType5.Id = BaseReleaseTypeEnum.DistributionBaseShared.To<int>();
            objDistributionReleaseType5.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.DistributionBaseShared);
            objDistributionReleaseType5.TypeEnum = ReleaseTypeEnum.DistributionBaseShared;
            objDistributionReleaseType5.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType5.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType5.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType5.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType5.System = true;
            objDistributionReleaseType5.Inactive = false;
            objDistributionReleaseType5.WithholdingTax = string.Empty;
            objDistributionReleaseType5.ItemCode = string.Empty;
            objDistributionReleaseType5.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType5);

            var objDistributionReleaseType6 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType6.Id = BaseReleaseTypeEnum.BaseAfterDeductionReserveFund.To<int>();
            objDistributionReleaseType6.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.BaseAfterDeductionReserveFund);
            objDistributionReleaseType6.TypeEnum = ReleaseTypeEnum.BaseAfterDeductionReserveFund;
            objDistributionReleaseType6.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType6.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType6.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType6.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType6.System = true;
            objDistributionReleaseType6.Inactive = false;
            objDistributionReleaseType6.WithholdingTax = string.Empty;
            objDistributionReleaseType6.ItemCode = string.Empty;
            objDistributionReleaseType6.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType6);

            var objDistributionReleaseType7 = Factory.DBContractOne.CreateObject<DistributionReleaseType>();
            objDistributionReleaseType7.Id = BaseReleaseTypeEnum.FinancialProfitOrLoss.To<int>();
            objDistributionReleaseType7.Name = Helper.GetEnumDescription(BaseReleaseTypeEnum.FinancialProfitOrLoss);
            objDistributionReleaseType7.TypeEnum = ReleaseTypeEnum.FinancialProfitOrLoss;
            objDistributionReleaseType7.CalcOriginEnum = BaseReleaseTypeEnum.None;
            objDistributionReleaseType7.CalcMethodEnum = ReleaseCalcMethodEnum.None;
            objDistributionReleaseType7.ValueOriginEnum = ReleaseValueOriginEnum.PreviousBase;
            objDistributionReleaseType7.SubTypeEnum = ReleaseSubTypeEnum.General;
            objDistributionReleaseType7.System = true;
            objDistributionReleaseType7.Inactive = false;
            objDistributionReleaseType7.WithholdingTax = string.Empty;
            objDistributionReleaseType7.ItemCode = string.Empty;
            objDistributionReleaseType7.UsageCode = 0;
            lstDistributionReleaseType.Add(objDistributionReleaseType7);

            // Upsert by key. GetByKey looks up the stored row with the same Id, and a non-null
            // result whose Id is above zero counts as existing. Otherwise the record is added.
            lstDistributionReleaseType.ForEach(dist =>
            {
                var releaseType = Factory.DBContractOne.GetByKey<DistributionReleaseType>(dist.Id);

                if (releaseType != null && releaseType.Id > 0)
                {
                    // dist was built by CreateObject rather than loaded, so it is marked with
                    // eState.Edit before Update is called on it.
                    dist.StateRecord = eState.Edit;
                    dist.Update();
                }
                else
                    dist.Add();

            });

        }

        /// <summary>
        /// Seeding runs when the after-create event fires, so a newly created table starts out
        /// holding the eight system types.
        /// </summary>
        private void OnOnAfterCreate(object sender, TableAdapterEventArgs e)
        {
            InsertOrUpdateSystemReleaseType();
        }

        /// <summary>
        /// Runs before every add and update. It throws on the first rule that fails, with a
        /// translated message, and it also rewrites some fields on the record before the save
        /// continues.
        /// </summary>
        private void DistributionReleaseType_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            // The four basic checks come first. A Name that is only whitespace is rejected. Each
            // enum is rejected only when it equals None, so an undefined stored value such as Type
            // 99 passes these checks.
            if (string.IsNullOrWhiteSpace(Name)) throw new Exception("Nome não pode ser em branco".i18n());
            if (TypeEnum == ReleaseTypeEnum.None) throw new Exception("O Tipo não foi informado".i18n());
            if (SubTypeEnum == ReleaseSubTypeEnum.None) throw new Exception("O SubTipo não foi informado".i18n());
            if (ValueOriginEnum == ReleaseValueOriginEnum.None) throw new Exception("A Origem do Valor não foi informada".i18n());

            // This runs after the None check on ValueOrigin. A FixedRent record therefore still
            // needs some value origin set, and that value is then replaced by Contract.
            if (TypeEnum == ReleaseTypeEnum.FixedRent)
            {
                ValueOriginEnum = ReleaseValueOriginEnum.Contract;
            }

            // Deduction-like records are Deductions always, and Others only when CalcMethod is
            // ShootDown. They must carry a withholding tax code. If either an item code or a usage
            // code is present, both are cleared to null.
            if ((TypeEnum == ReleaseTypeEnum.Deductions) || (TypeEnum == ReleaseTypeEnum.Others && CalcMethodEnum == ReleaseCalcMethodEnum.ShootDown))
            {
                if (string.IsNullOrEmpty(WithholdingTax)) throw new Exception("O Imposto retido não foi informado".i18n());
                if (!string.IsNullOrEmpty(ItemCode) || UsageCode > 0)
                {
                    m_UsageCode.Value = null;
                    m_ItemCode.Value = null;
                }
            }

            // Addition-like records are FixedRent, MinimumRent, or Others with CalcMethod Add.
            // They need an item code and a usage code above zero, and any withholding tax code is
            // cleared. This block and the previous one never both match. Others with CalcMethod
            // None matches neither, so it needs no codes at all.
            if ((TypeEnum == ReleaseTypeEnum.FixedRent) || (TypeEnum == ReleaseTypeEnum.MinimumRent) || (TypeEnum == ReleaseTypeEnum.Others && CalcMethodEnum == ReleaseCalcMethodEnum.Add))
            {
                if (string.IsNullOrEmpty(ItemCode)) throw new Exception("O codigo do Item não foi informado".i18n());
                if (UsageCode <= 0) throw new Exception("O codigo da utilização não foi informada".i18n());
                if (!string.IsNullOrEmpty(WithholdingTax))
                {
                    m_WithholdingTax.Value = null;
                }
            }

            // A record typed DistributionBase must have a withholding tax code. The exception is
            // the record whose Id equals the integer value of ReleaseTypeEnum.DistributionBase.
            if (TypeEnum == ReleaseTypeEnum.DistributionBase)
            {
                if (Id != ReleaseTypeEnum.DistributionBase.To<int>())
                {
                    if (string.IsNullOrEmpty(WithholdingTax)) throw new Exception("O Imposto retido não foi informado".i18n());
                }
            }
        }

        /// <summary>
        /// Chains to this() first so the copy gets the same four event handlers. CopyBy then fills
        /// in its values from the source record.
        /// </summary>
        public DistributionReleaseType(DistributionReleaseType pDistributionReleaseType) : this()
        {
            CopyBy(pDistributionReleaseType);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }
        public bool Inactive
        {
            get { return m_Inactive.GetBool(); }
            set { m_Inactive.Value = value; }
        }

        public int Type
        {
            get { return m_Type.GetInt32(); }
            set { m_Type.Value = value; }
        }
        /// <summary>
        /// TypeEnum and Type read and write the same m_Type field. The getter casts whatever int is
        /// stored without checking that it is a defined member. The other enum twins below work the
        /// same way.
        /// </summary>
        public ReleaseTypeEnum TypeEnum
        {
            get { return (ReleaseTypeEnum)m_Type.GetInt32(); }
            set { m_Type.Value = (int)value; }
        }
        public int SubType
        {
            get { return m_SubType.GetInt32(); }
            set { m_SubType.Value = value; }
        }
        public ReleaseSubTypeEnum SubTypeEnum
        {
            get { return (ReleaseSubTypeEnum)m_SubType.GetInt32(); }
            set { m_SubType.Value = (int)value; }
        }

        public decimal CalcPercent
        {
            get { return m_CalcPercent.GetDecimal(); }
            set { m_CalcPercent.Value = value; }
        }

        public int CalcMethod
        {
            get { return m_CalcMethod.GetInt32(); }
            set { m_CalcMethod.Value = value; }
        }
        public ReleaseCalcMethodEnum CalcMethodEnum
        {
            get { return (ReleaseCalcMethodEnum)m_CalcMethod.GetInt32(); }
            set { m_CalcMethod.Value = (int)value; }
        }

        public int CalcOrigin
        {
            get { return m_CalcOrigin.GetInt32(); }
            set { m_CalcOrigin.Value = value; }
        }
        public BaseReleaseTypeEnum CalcOriginEnum
        {
            get { return (BaseReleaseTypeEnum)m_CalcOrigin.GetInt32(); }
            set { m_CalcOrigin.Value = (int)value; }
        }

        public int ValueOrigin
        {
            get { return m_ValueOrigin.GetInt32(); }
            set { m_ValueOrigin.Value = value; }
        }
        public ReleaseValueOriginEnum ValueOriginEnum
        {
            get { return (ReleaseValueOriginEnum)m_ValueOrigin.GetInt32(); }
            set { m_ValueOrigin.Value = (int)value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public int UsageCode
        {
            get { return m_UsageCode.GetInt32(); }
            set { m_UsageCode.Value = value; }
        }

        public string WithholdingTax
        {
            get { return m_WithholdingTax.GetString(); }
            set { m_WithholdingTax.Value = value; }
        }
        /// <summary>
        /// This property is what the unqualified System in OnOnBeforeRemove refers to.
        /// </summary>
        public bool System
        {
            get { return m_System.GetBool(); }
            set { m_System.Value = value; }
        }
    }
}
