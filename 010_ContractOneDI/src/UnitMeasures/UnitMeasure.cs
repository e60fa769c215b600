/*
 * Maps a unit-of-measure table through the TableAdapter base, with Symbol as a three-character
 * primary key. Each property reads and writes a TableAdapterField column. The constructor hooks
 * one validator to both the add and the update events, so every save passes the same field checks.
 * New records are also looked up by Symbol and rejected if one already exists. When the table is
 * created, OnAfterCreate assigns a seed list of length, area, weight and time units.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;

namespace ContractOne.DI.UnitMeasures
{
    public class UnitMeasure : TableAdapter
    {
        #region Definitions

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UnitMeasure");
        }

        /// <summary>
        /// Column names used by the field declarations below and by other classes, such as
        /// UnitMeasurementService, that index Collumns with them.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Symbol = "Symbol";
            public static readonly string Name = "Name";
            public static readonly string TypeId = "TypeId";
            public static readonly string TypeValue = "TypeValue";
            public static readonly string DecForQuantity = "DecForQuantity";
            public static readonly string DecForValue = "DecForValue";
        }

        /// <summary>
        /// Localized labels passed to each TableAdapterField as its description; i18n runs once,
        /// when these static fields initialize.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Symbol = "Sigla".i18n();
            public static readonly string Name = "Descrição".i18n();
            public static readonly string TypeId = "Tipo".i18n();
            public static readonly string TypeValue = "Conversão".i18n();
            public static readonly string DecForQuantity = "Casas decimais (Quantidade)".i18n();
            public static readonly string DecForValue = "Casas decimais (Valor)".i18n();
        }
        #endregion Definitions

        public UnitMeasure() : base(Definition.TableName)
        {
            // Add and update share one handler, so the same rules hold on insert and on edit; the
            // duplicate-key check inside it runs only for new records.
            OnBeforeAdd += UnitMeasure_OnBeforeSave;
            OnBeforeUpdate += UnitMeasure_OnBeforeSave;

            InicialValue = true;
            InicialFieldName = FieldsName.Symbol;
            OnAfterCreate += UnitMeasure_OnCreateTable;
        }

        private void UnitMeasure_OnCreateTable(object sender, TableAdapterEventArgs e)
        {
            // TypeValue is the factor against the unit of the same type whose value is 1: for
            // Time, s is 1, so h is 3600 and d is 86400, the seconds in an hour and a day.
            InicialValues =
            [
                new UnitMeasure() {Symbol = "m", Name = "Metro", TypeEnum = UnitTypeEnum.Length, TypeValue = 1M, DecForQuantity = 2, DecForValue = 2},
                new UnitMeasure() {Symbol = "m2", Name = "Metro Quadrados", TypeEnum = UnitTypeEnum.Area, TypeValue = 1M, DecForQuantity = 2, DecForValue = 2},
                new UnitMeasure() {Symbol = "kg", Name = "Kilograma", TypeEnum = UnitTypeEnum.Weight, TypeValue = 1M, DecForQuantity = 2, DecForValue = 2},
                new UnitMeasure() {Symbol = "s", Name = "Segundos", TypeEnum = UnitTypeEnum.Time, TypeValue = 1M, DecForQuantity = 2, DecForValue = 2},
                new UnitMeasure() {Symbol = "h", Name = "Horas", TypeEnum = UnitTypeEnum.Time, TypeValue = 3600M, DecForQuantity = 2, DecForValue = 2},
                new UnitMeasure() {Symbol = "d", Name = "Dia", TypeEnum = UnitTypeEnum.Time, TypeValue = 86400M, DecForQuantity = 2, DecForValue = 2},
            ];
        }

        /// <summary>
        /// Throws on the first broken rule, so the caller sees one message at a time. Symbol must
        /// be non-blank and at most 3 characters, matching the column length of 3. TypeValue may be
        /// any nonzero value, negatives included. Both decimal counts must be 0 to 6 inclusive, so
        /// 6 passes and 7 or -1 fail.
        /// </summary>
        private void UnitMeasure_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (Symbol.Length > 3)
                throw new Exception("Sigla não pode conter mais que 3 caracteres!".i18n());

            if (string.IsNullOrWhiteSpace(Name))
                throw new ArgumentException("O Nome não pode ser vazio.".i18n());

            if (string.IsNullOrWhiteSpace(Symbol))
                throw new Exception("O Simbolo não pode ser vazio.".i18n());

            if (TypeValue == 0)
                throw new ArgumentException("O Valor da Conversão deve ser diferente de zero.".i18n());

            if (DecForQuantity > 6 || DecForQuantity < 0)
                throw new ArgumentException("A quantidade de casas decimais para quantidade deve estar entre 0 e 6.".i18n());

            if (DecForValue > 6 || DecForValue < 0)
                throw new ArgumentException("A quantidade de casas decimais para valor deve estar entre 0 e 6.".i18n());

            // Only inserts are checked; an updated record keeps its own key, which GetByKey would
            // find and reject.
            if (StateRecord == eState.New)
                CheckIfExistsInBank();
        }

        /// <summary>
        /// Throws if any stored row has this record's Symbol; being public, it can also be called
        /// outside a save.
        /// </summary>
        public void CheckIfExistsInBank()
        {
            UnitMeasure unitMeasure = GetByKey(Symbol);
            if (unitMeasure is not null)
                throw new Exception("Já existe uma unidade de medida cadastrada com a Sigla {0}".i18n(Symbol));
        }

        #region Runtime Code

        /// <summary>
        /// Chains to the parameterless constructor first so the save handlers and seed hook are
        /// registered, then copies the field values from pUnitMeasure.
        /// </summary>
        public UnitMeasure(UnitMeasure pUnitMeasure) : this()
        {
            CopyBy(pUnitMeasure);
        }

        private readonly TableAdapterField m_Symbol = new TableAdapterField(FieldsName.Symbol, FieldsDescription.Symbol, System.Data.DbType.String, 3, null, primaryKey: true);
        public string Name { get => m_Name.GetString(); set => m_Name.Value = value; }
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);
        public string Symbol { get => m_Symbol.GetString(); set => m_Symbol.Value = value; }
        public int TypeId { get => m_TypeId.GetInt32(); set => m_TypeId.Value = value; }
        private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, System.Data.DbType.Int32);
        /// <summary>
        /// Has no column of its own: it is stored through TypeId as the enum's integer, so an int
        /// with no matching member reads back as that raw cast.
        /// </summary>
        public UnitTypeEnum TypeEnum { get => (UnitTypeEnum)TypeId; set => TypeId = (int)value; }
        public decimal TypeValue { get => m_TypeValue.GetDecimal(); set => m_TypeValue.Value = value; }
        private readonly TableAdapterField m_TypeValue = new TableAdapterField(FieldsName.TypeValue, FieldsDescription.TypeValue, System.Data.DbType.Decimal);
        public int DecForQuantity { get => m_DecForQuantity.GetInt32(); set => m_DecForQuantity.Value = value; }
        private readonly TableAdapterField m_DecForQuantity = new TableAdapterField(FieldsName.DecForQuantity, FieldsDescription.DecForQuantity, System.Data.DbType.Int32);
        public int DecForValue { get => m_DecForValue.GetInt32(); set => m_DecForValue.Value = value; }
        private readonly TableAdapterField m_DecForValue = new TableAdapterField(FieldsName.DecForValue, FieldsDescription.DecForValue, System.Data.DbType.Int32);


        /// <summary>
        /// Filters on the Symbol key column and returns the first match, or null when none exists.
        /// </summary>
        public UnitMeasure GetByKey(string simbol)
        {
            TableQuery oTableQuery = new(this, false);
            oTableQuery.Where.Add(new QueryParam(m_Symbol, simbol));
            return FillCollection<UnitMeasure>(oTableQuery).FirstOrDefault();
        }
        #endregion Runtime Code
    }
}
