/*
 * Maps one budget task row to typed properties. Each property is backed by a TableAdapterField
 * that carries the column name from FieldsName and the label from FieldsDescription. Tasks form a
 * tree through ParentId, and the queries in TaskQuery treat ParentId 0 as the top level. The
 * constructor wires two events: before an add the record is validated and may throw, and after a
 * removal the direct children are looked up with getByParentId and removed in turn.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using Obberel.Framework;
using Obberel.DI.B1.Itens;
using System.Data;
using ContractOne.Common;
using ConvertExtentions = Obberel.Framework.ConvertExtentions;


namespace ContractOne.DI.Budget
{
    public class Task : TableAdapter
    {
        /// <summary>
        /// Id is the only field built with the extra arguments (11, 0, true, true), which set it
        /// apart from every other column here. Their meaning lies in TableAdapterField.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ParentId = new TableAdapterField(FieldsName.ParentId, FieldsDescription.ParentId, DbType.Int32);
        /// <summary>
        /// String columns pass a size in place of a DbType: 120 here, 60 for TaskCode, 300 for
        /// Description and 20 for UnitMeasures.
        /// </summary>
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 120);
        private readonly TableAdapterField m_PatternId = new TableAdapterField(FieldsName.PatternId, FieldsDescription.PatternId, DbType.Int32);
        private readonly TableAdapterField m_TaskCode = new TableAdapterField(FieldsName.TaskCode, FieldsDescription.TaskCode, 60);
        /// <summary>
        /// Backed by the DateStart column, because FieldsName.Date holds "DateStart"; the DateStart
        /// property reads and writes it.
        /// </summary>
        private readonly TableAdapterField m_Date = new TableAdapterField(FieldsName.Date, FieldsDescription.Date, DbType.Date);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 300);
        private readonly TableAdapterField m_TaskTypeId = new TableAdapterField(FieldsName.TaskTypeId, FieldsDescription.TaskTypeId, DbType.Int32);
        private readonly TableAdapterField m_UnitMeasures = new TableAdapterField(FieldsName.UnitMeasures, FieldsDescription.UnitMeasures, 20);
        private readonly TableAdapterField m_Coefficient = new TableAdapterField(FieldsName.Coefficient, FieldsDescription.Coefficient, DbType.Decimal);
        private readonly TableAdapterField m_OriginTaskId = new TableAdapterField(FieldsName.OriginTaskId, FieldsDescription.OriginTaskId, DbType.Int32);
        private readonly TableAdapterField m_SocialLaws = new TableAdapterField(FieldsName.SocialLaws, FieldsDescription.SocialLaws, DbType.Decimal);
        private readonly TableAdapterField m_BDI = new TableAdapterField(FieldsName.BDI, FieldsDescription.BDI, DbType.Decimal);
        private readonly TableAdapterField m_Level = new TableAdapterField(FieldsName.Level, FieldsDescription.Level, DbType.Int32);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("Task");
        }

        /// <summary>
        /// Nome dos Campos dessa Tabela no Banco de Dados
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ParentId = "ParentId";
            public static readonly string Name = "Name";
            public static readonly string TaskCode = "TaskCode";
            public static readonly string Date = "DateStart";
            public static readonly string Description = "Description";
            public static readonly string TaskTypeId = "TaskTypeId";
            public static readonly string PatternId = "PatternId";
            public static readonly string UnitMeasures = "UnitMeasures";
            public static readonly string Coefficient = "Coefficient";
            /// <summary>
            /// Price and TotalPrice have names and labels here but no TableAdapterField in this
            /// class; the Price column that TaskQuery reads comes from ItemPrice.
            /// </summary>
            public static readonly string Price = "Price";
            public static readonly string TotalPrice = "TotalPrice";
            public static readonly string OriginTaskId = "OriginTaskId";
            public static readonly string BDI = "BDI";
            public static readonly string SocialLaws = "SocialLaws";
            public static readonly string Level = "Level";
        }

        /// <summary>
        /// Descrição dos Campos
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Número Tarefa";
            public static readonly string ParentId = "Tarefa Pai";
            public static readonly string Name = "Nome";
            public static readonly string TaskCode = "Codigo";
            public static readonly string Date = "Data";
            public static readonly string Description = "Descrição";
            public static readonly string TaskTypeId = "Tipo";
            public static readonly string PatternId = "Padrão";
            public static readonly string UnitMeasures = "UM";
            public static readonly string Coefficient = "Coeficiente";
            public static readonly string Price = "Preço";
            public static readonly string TotalPrice = "Preço Total";
            public static readonly string OriginTaskId = "Origem da Tarefa";
            public static readonly string BDI = "BDI";
            public static readonly string SocialLaws = "Leis Sociais";
            public static readonly string Level = "Nível";
        }

        /// <summary>
        /// Both handlers are registered once per instance. The removal handler reads Id, so the
        /// cascade relies on this object keeping its Id after Remove.
        /// </summary>
        public Task() : base(Definition.TableName, true)
        {
            OnAfterRemove += Task_OnAfterRemove;
            OnBeforeAdd += new TableAdapterEventHandler(Task_OnBeforeAdd);
        }

        #region Propriedades

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ParentId
        {
            get { return m_ParentId.GetInt32(); }
            set { m_ParentId.Value = value; }
        }

        public int PatternId
        {
            get { return m_PatternId.GetInt32(); }
            set { m_PatternId.Value = value; }
        }

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        public string TaskCode
        {
            get { return m_TaskCode.GetString(); }
            set { m_TaskCode.Value = value; }
        }

        public DateTime DateStart
        {
            get { return m_Date.GetDateTime(); }
            set { m_Date.Value = value; }
        }

        public string Descrition
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public int TaskTypeId
        {
            get { return m_TaskTypeId.GetInt32(); }
            set { m_TaskTypeId.Value = value; }
        }

        /// <summary>
        /// Casts TaskTypeId directly, so an integer with no matching TaskTypeEnum member still
        /// yields a value rather than an error. The setter converts the enum back through
        /// ConvertExtentions.To&lt;int&gt;.
        /// </summary>
        public TaskTypeEnum TaskTypeEnum
        {
            get { return (TaskTypeEnum)TaskTypeId; }
            set { TaskTypeId = ConvertExtentions.To<int>(value); }
        }

        public string UnitMeasures
        {
            get { return m_UnitMeasures.GetString(); }
            set { m_UnitMeasures.Value = value; }
        }

        public decimal Coefficient
        {
            get { return m_Coefficient.GetDecimal(); }
            set { m_Coefficient.Value = value; }
        }

        public int OriginTaskId
        {
            get { return m_OriginTaskId.GetInt32(); }
            set { m_OriginTaskId.Value = value; }
        }

        public decimal BDI
        {
            get { return m_BDI.GetDecimal(); }
            set { m_BDI.Value = value; }
        }

        public decimal SocialLaws
        {
            get { return m_SocialLaws.GetDecimal(); }
            set { m_SocialLaws.Value = value; }
        }

        public int Level
        {
            get { return m_Level.GetInt32(); }
            set { m_Level.Value = value; }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Runs Validate before each add; an ArgumentException thrown there propagates out of this
        /// handler to whatever raised OnBeforeAdd.
        /// </summary>
        private void Task_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Finds the direct children whose ParentId equals this task's Id and removes each one. A
        /// child whose OnAfterRemove is wired by this constructor repeats the step. For example,
        /// removing task 5 with child 8, which has child 12, removes 8 and then 12. A task with no
        /// children gets an empty list, and nothing further happens.
        /// </summary>
        private void Task_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {

            var chields = getByParentId(Id);

            chields.ForEach(t => t.Remove());

        }

        /// <summary>
        /// Builds a query over a fresh Task from the DBContractOne factory, using this instance's
        /// ParentId field definition with the value parentId, and loads the matches as Task objects
        /// through FillCollection. Only direct children come back, not deeper descendants.
        /// </summary>
        public List<Task> getByParentId(int parentId)
        {
            Task task1 = Factory.DBContractOne.CreateObject<Task>();
            TableQuery queryTask1 = new TableQuery(task1, false);
            queryTask1.Where.Add(new QueryParam(m_ParentId, parentId));
            return FillCollection<Task>(queryTask1);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: blank Name, then blank
        /// UnitMeasures for Synthetic tasks only, then blank TaskCode. For example, a Synthetic
        /// task named "Laje" with blank UnitMeasures and blank TaskCode fails with the unit message
        /// and never reaches the code check. Tasks of any other type may leave UnitMeasures empty.
        /// </summary>
        private void Validate()
        {
            if (String.IsNullOrWhiteSpace(Name))
                throw new ArgumentException("O Nome não pode ser vazio.");

            if (String.IsNullOrWhiteSpace(UnitMeasures) && TaskTypeEnum == TaskTypeEnum.Synthetic)
                throw new ArgumentException("Selecione uma Unidade de Medida.");

            if (String.IsNullOrWhiteSpace(TaskCode))
                throw new ArgumentException("O Código não pode ser vazio.");
        }

        #endregion
    }
}
