/*
 * Maps one row of the BudgetColor table: a back color and a fore color, each a string of up to 40
 * characters, for one color level of one budget. Rows are linked through BudgetId and LevelId.
 * LevelEnum is a cast view over LevelId, and BudgetColorQuery.GetByBudget loads rows by filtering
 * on the BudgetId column. Unlike Budget, the constructor passes false to the base and attaches no
 * handlers, so nothing is validated or stamped before saving.
 */
using ContractOne.Common;
using Obberel.DI;
using Obberel.Framework;
using System.Data;

namespace ContractOne.DI.Budget
{
    /// <summary>
    /// Objeto que representa as cores de um nível do orçamento.
    /// </summary>
    public class BudgetColor : TableAdapter
    {
        #region Proprieties

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// Id of the owning budget; BudgetColorQuery matches rows against this column with
        /// eCondition.Equal.
        /// </summary>
        public int BudgetId
        {
            get
            {
                return m_BudgetId.GetInt32();
            }
            set { m_BudgetId.Value = value; }
        }
        public int LevelId
        {
            get
            {
                return m_LevelId.GetInt32();
            }
            set { m_LevelId.Value = value; }
        }
        /// <summary>
        /// Casts LevelId to BudgetColorLevelEnum and back through To&lt;int&gt;(), so it shares
        /// m_LevelId; it uses the same enum whose Level1 to Level11 members BudgetColorLevel seeds.
        /// </summary>
        public BudgetColorLevelEnum LevelEnum
        {
            get
            {
                return (BudgetColorLevelEnum)LevelId;
            }
            set
            {
                LevelId = value.To<int>();
            }
        }
        /// <summary>
        /// Kept as text; this class does not parse or check the color format.
        /// </summary>
        public string BackColor
        {
            get
            {
                return m_BackColor.GetString();
            }
            set { m_BackColor.Value = value; }
        }
        public string ForeColor
        {
            get
            {
                return m_ForeColor.GetString();
            }
            set { m_ForeColor.Value = value; }
        }

        #endregion

        #region Constructors and Method

        /// <summary>
        /// Table Definition
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BudgetColor");
        }

        /// <summary>
        /// Id is the one field declared with the extra 11, 0, true, true arguments, as in the other
        /// tables here.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BudgetId = new TableAdapterField(FieldsName.BudgetId, FieldsDescription.BudgetId, DbType.Int32);
        private readonly TableAdapterField m_LevelId = new TableAdapterField(FieldsName.LevelId, FieldsDescription.LevelId, DbType.Int32);
        private readonly TableAdapterField m_BackColor = new TableAdapterField(FieldsName.BackColor, FieldsDescription.BackColor, 40);
        private readonly TableAdapterField m_ForeColor = new TableAdapterField(FieldsName.ForeColor, FieldsDescription.ForeColor, 40);

        /// <summary>
        /// Fields Name.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Column names; BudgetId is the key BudgetColorQuery uses in Collumns to build its
            /// filter.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string BudgetId = "BudgetId";
            public static readonly string LevelId = "LevelId";
            public static readonly string BackColor = "BackColor";
            public static readonly string ForeColor = "ForeColor";
        }

        /// <summary>
        /// Fields Description.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string BudgetId = "Cod. Orçamento";
            public static readonly string LevelId = "Nível";
            public static readonly string BackColor = "Cor Fundo";
            public static readonly string ForeColor = "Cor Fonte";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BudgetColor"/> class.
        /// </summary>
        public BudgetColor()
            : base(Definition.TableName, false)
        {
        }

        #endregion
    }
}
