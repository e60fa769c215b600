/*
 * Maps a row of the TaskColor table, which assigns a background and a foreground color string to
 * one level within one pattern. PatternId and LevelId are plain integers. LevelEnum reads and
 * writes LevelId as a TaskColorLevelEnum, the same enum whose fixed levels TaskColorLevel lists.
 * The class holds fields and properties only, with no event handlers or validation.
 */
using Obberel.DI;
using ContractOne.Common;
using Obberel.Framework;
using System.Data;
using ConvertExtentions = Obberel.Framework.ConvertExtentions;

namespace ContractOne.DI.Budget
{
    public class TaskColor : TableAdapter
    {
        #region Campos de tabela

        /// <summary>
        /// Id alone carries the extra arguments (11, 0, true, true), matching the Id field of Task.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_PatternId = new TableAdapterField(FieldsName.PatternId, FieldsDescription.PatternId, DbType.Int32);
        private readonly TableAdapterField m_LevelId = new TableAdapterField(FieldsName.LevelId, FieldsDescription.LevelId, DbType.Int32);
        /// <summary>
        /// Both color columns are strings of size 40; no color format is checked in this class.
        /// </summary>
        private readonly TableAdapterField m_BackColor = new TableAdapterField(FieldsName.BackColor, FieldsDescription.BackColor, 40);
        private readonly TableAdapterField m_ForeColor = new TableAdapterField(FieldsName.ForeColor, FieldsDescription.ForeColor, 40);

        #endregion

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TaskColor");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string PatternId = "PatternId";
            public static readonly string LevelId = "LevelId";
            public static readonly string BackColor = "BackColor";
            public static readonly string ForeColor = "ForeColor";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string PatternId = "Cod. Padrão";
            public static readonly string LevelId = "Nível";
            public static readonly string BackColor = "Cor Fundo";
            public static readonly string ForeColor = "Cor Fonte";
        }

        /// <summary>
        /// Construtor da Classe
        /// </summary>
        public TaskColor()
            : base(Definition.TableName, false)
        {

        }
        #region Propriedades Gerais de acesso ao Banco de Dados

        #region Propriedades

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int PatternId
        {
            get { return m_PatternId.GetInt32(); }
            set { m_PatternId.Value = value; }
        }

        public int LevelId
        {
            get { return m_LevelId.GetInt32(); }
            set { m_LevelId.Value = value; }
        }

        /// <summary>
        /// A plain cast of LevelId, so an integer with no matching TaskColorLevelEnum member still
        /// casts without error. The setter goes through ConvertExtentions.To&lt;int&gt;.
        /// </summary>
        public TaskColorLevelEnum LevelEnum
        {
            get { return (TaskColorLevelEnum)LevelId; }
            set { LevelId = ConvertExtentions.To<int>(value); }
        }

        public string BackColor
        {
            get { return m_BackColor.GetString(); }
            set { m_BackColor.Value = value; }
        }

        public string ForeColor
        {
            get { return m_ForeColor.GetString(); }
            set { m_ForeColor.Value = value; }
        }

        #endregion

        #endregion
    }
}
