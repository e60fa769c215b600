/*
 * Table adapter for the QueryValidation table, whose rows hold an SQL check, its description, an
 * object code and an enabled flag. The constructor sets InicialValue and InicialFieldName and
 * hooks OnBeforeLoadValues. The handler rebuilds InicialValues from scratch, adds four item
 * unit-of-measure checks through AddValidation, and then numbers them with SetdId. The copy
 * constructor runs the default setup before CopyBy, so a copy carries the same hook.
 */
using Obberel.DI;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;

namespace ContractOne.DI.Sbo.TransactionNotification
{
    public class QueryValidation : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, null,true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 300);
        /// <summary>
        /// Query holds up to 4000 characters, the length given to its field.
        /// </summary>
        private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
        private readonly TableAdapterField m_ObjectId = new TableAdapterField(FieldsName.ObjectId, FieldsDescription.ObjectId, DbType.Int32);
        private readonly TableAdapterField m_Enabled = new TableAdapterField(FieldsName.Enabled, FieldsDescription.Enabled, DbType.Boolean);

        public QueryValidation()
            : base(Definition.TableName)
        {
            InicialValue = true;
            InicialFieldName = FieldsName.Id;
            OnBeforeLoadValues += QueryBase_OnBeforeLoadValues;
        }
        public QueryValidation(QueryValidation pQueryBase)
            : this()
        {
            CopyBy(pQueryBase);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("QueryValidation");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string Query = "Query";
            public static readonly string ObjectId = "ObjectId";
            public static readonly string Enabled = "Enabled";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string Description = "Descrição";
            public static readonly string Query = "Query Sql";
            public static readonly string ObjectId = "Código do Objeto";
            public static readonly string Enabled = "Ativo";
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }


        private void QueryBase_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Because the list is replaced rather than appended to, each run of the handler starts
            // from exactly the four rows added below.
            InicialValues = new List<TableAdapter>();
            AddItemValidations();
            SetdId(InicialValues);
        }

        private void AddItemValidations()
        {
            // These strings are not interpolated, so {companyDb} and {objectEntry} are stored as
            // literal tokens in the Query column. Each query returns the ItemCode only when the
            // item is a purchase item that fails the check and IV_C1_Setting has TransValidation
            // and CheckUnitMeasureItem both equal to 1. Otherwise it returns no rows.
            AddValidation("Unidade de Medida de Compra do Item é um valor obrigatório [{companyDb}]..[OITM].[BuyUnitMsr]",
                            "Select ItemCode" +
                            " From [{companyDb}]..[OITM]" +
                            " Where IsNull(BuyUnitMsr,'') = ''" +
                            " And ItemCode = '{objectEntry}'" +
                            " And PrchseItem = 'Y'" +
                            " And Exists (Select 1 From IV_C1_Setting Where IsNull(TransValidation,0) = 1 And IsNull(CheckUnitMeasureItem,0) = 1) " , 4);

            // An empty BuyUnitMsr is compared as '' against UnitMeasure.Symbol. An item with no
            // purchase unit is therefore reported by both this check and the previous one, unless
            // a blank symbol exists.
            AddValidation("Unidade de Medida de Compra do Item deve conter na lista de unidades [{companyDb}]..[OITM].[BuyUnitMsr]",
                            "Select ItemCode" +
                            " From [{companyDb}]..[OITM]" +
                            " Where ItemCode = '{objectEntry}'" +
                            " And PrchseItem = 'Y'" +
                            " And not Exists (Select 1 From UnitMeasure Where Symbol = IsNull(BuyUnitMsr,''))" +
                            " And Exists (Select 1 From IV_C1_Setting Where IsNull(TransValidation,0) = 1 And IsNull(CheckUnitMeasureItem,0) = 1)", 4);

            // Same pair of checks as above, applied to the inventory unit InvntryUom instead of
            // the purchase unit.
            AddValidation("Unidade de Medida de Estoque do Item é um valor obrigatório [{companyDb}]..[OITM].[InvntryUom]",
                            "Select ItemCode" +
                            " From [{companyDb}]..[OITM]" +
                            " Where IsNull(InvntryUom,'') = ''" +
                            " And ItemCode = '{objectEntry}'" +
                            " And PrchseItem = 'Y'" +
                            " And Exists (Select 1 From IV_C1_Setting Where IsNull(TransValidation,0) = 1 And IsNull(CheckUnitMeasureItem,0) = 1) " , 4);

            AddValidation("Unidade de Medida de Estoque do Item deve conter na lista de unidades [{companyDb}]..[OITM].[InvntryUom]",
                            "Select ItemCode" +
                            " From [{companyDb}]..[OITM]" +
                            " Where ItemCode = '{objectEntry}'" +
                            " And PrchseItem = 'Y'" +
                            " And not Exists (Select 1 From UnitMeasure Where Symbol = IsNull(InvntryUom,''))" +
                            " And Exists (Select 1 From IV_C1_Setting Where IsNull(TransValidation,0) = 1 And IsNull(CheckUnitMeasureItem,0) = 1)", 4);
        }



        /// <summary>
        /// Every seeded check starts enabled. Id is left unset here because SetdId assigns it after
        /// all rows have been added.
        /// </summary>
        private void AddValidation(string description, string query, int objectId)
        {
            InicialValues.Add(new QueryValidation
            {
                Description = description
                ,
                Query = query
                ,
                ObjectId = objectId
                ,
                Enabled = true
            }
            );
        }


        /// <summary>
        /// Numbers the rows from 1 in list order, so the four checks get Ids 1 to 4, and moving an
        /// AddValidation call changes which Id a check receives. It writes through Collumns by
        /// field name because the items are typed only as TableAdapter.
        /// </summary>
        private static void SetdId(IEnumerable<TableAdapter> queryForValidatiom)
        {
            var id = 1;
            foreach (var qv in queryForValidatiom)
                qv.Collumns[FieldsName.Id].Value = id++;
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public string Query
        {
            get { return m_Query.GetString(); }
            set { m_Query.Value = value; }
        }

        public int ObjectId
        {
            get { return m_ObjectId.GetInt32(); }
            set { m_ObjectId.Value = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled.GetBoolean(); }
            set { m_Enabled.Value = value; }
        }
    }
}
