/*
 * Saves a document expression header row and keeps its child DocumentExpressionLine rows in step
 * with it, using the add, update and remove events of the TableAdapter base. Before an add or an
 * update the expression text is checked. On add, the creation date is also taken from the database
 * server. After an add every line in Lines receives the header Id, while after an update only
 * lines in Insert state do. Lines is then passed to SaveLines. Before a remove, the stored lines
 * are reloaded, marked Remove and saved. Lines starts empty and is only read from the database by
 * FillLines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DocumentNumberSeries;
using Obberel.DI;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class DocumentExpression : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentExpression");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string Expression = "Expression";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string CreateDate = "Data de Criação";
            public static readonly string Expression = "Expressão";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_Expression = new TableAdapterField(FieldsName.Expression, FieldsDescription.Expression, 4000);

        public DocumentExpression() : base(Definition.TableName)
        {
            Lines = new List<DocumentExpressionLine>();
            this.OnBeforeAdd += DocumentExpression_OnBeforeAdd;
            this.OnBeforeUpdate += DocumentExpression_OnBeforeUpdate;
            this.OnBeforeRemove += DocumentExpression_OnBeforeRemove;
            this.OnAfterAdd += DocumentExpression_OnAfterAdd;
            this.OnAfterUpdate += DocumentExpression_OnAfterUpdate;
        }

        private void DocumentExpression_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            // Set only on add, so later updates keep the first creation date, and it comes from
            // the server clock rather than the local machine.
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        private void DocumentExpression_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void DocumentExpression_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            // Reloads from the database so that stored lines absent from the in-memory list are
            // also marked for removal.
            FillLines();
            Lines.ForEach(c => c.StateRecord = eState.Remove);
            this.SaveLines(Lines);
        }

        private void DocumentExpression_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Runs after the add so the lines take the Id the header holds once stored;
            // DocumentExpressionLine.Validate rejects a zero DocumentExpressionId.
            Lines.ForEach(c => c.DocumentExpressionId = Id);
            this.SaveLines(Lines);
        }

        private void DocumentExpression_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only new lines get the header Id; lines that already exist keep the one they were
            // saved with.
            Lines.Where(l => eState.Insert.Equals(l.StateRecord)).ToList().ForEach(c => c.DocumentExpressionId = Id);
            this.SaveLines(Lines);
        }

        public List<DocumentExpressionLine> Lines { get; set; }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        public string Expression
        {
            get => m_Expression.GetString();
            set => m_Expression.Value = value;
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(Expression))
                throw new Exception("Expressão não informada.");
        }

        public void FillLines()
        {
            // Replaces the whole list, so unsaved in-memory changes to Lines are lost.
            Lines = DBContractOne.GetAll<DocumentExpressionLine>(new KeyValuePair<string, object>(DocumentExpressionLine.FieldsName.DocumentExpressionId, Id));
        }
    }
}
