/*
 * Describes one row linking a user code to a classification id, with its column names,
 * descriptions and typed properties. The constructor subscribes to the add and remove events, so
 * every instance records history through ClassificationUserHist.Add. Each history entry uses the
 * Classification source and passes the instance itself. The creation entry is always written,
 * while the deletion entry is written only when the row has a nonzero Id.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Historics;

namespace ContractOne.DI.Settings.ClassificationsUsers
{
    public class ClassificationUser : TableAdapter
    {
        /// <summary>
        /// Holds the physical table name, built by Prefix.DefaultTableName from the base name.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ClassificationUser");
        }

        /// <summary>
        /// Column names as stored, used as the first argument of each TableAdapterField below.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string UserCode = "UserCode";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ClassificationId = "ClassificationId".i18n();
            public static readonly string UserCode = "Código de Usuário".i18n();
        }
        
        /// <summary>
        /// Id is an Int32 column. The extra numeric and boolean arguments are passed to
        /// TableAdapterField exactly as DefaultReason passes them for its own Id.
        /// </summary>
        new TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        new TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        /// <summary>
        /// The integer 50 lands in the field's Size, the same slot DefaultReason's Validate reads
        /// back as its length limit.
        /// </summary>
        new TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);

        public ClassificationUser() : base(Definition.TableName, false)
        {
            // Subscribing here means any instance, including one made by the copy constructor,
            // logs history when it is added or removed.
            OnAfterAdd += ClassificationUser_OnAfterAdd;
            OnAfterRemove += ClassificationUser_OnAfterRemove;
        }
  
        /// <summary>
        /// Chaining to this() first wires the event handlers before CopyBy copies the other row's
        /// values.
        /// </summary>
        public ClassificationUser(ClassificationUser pClassificationUser) : this()
        {
            CopyBy(pClassificationUser);
        }

        private void ClassificationUser_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            ClassificationUserHist.Add(HistSourceEnum.Classification, "Criação de usuário vinculado a classificação".i18n(), this);
        }

        /// <summary>
        /// Writes the deletion history entry only for a row that has an identity.
        /// </summary>
        private void ClassificationUser_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            decimal Zero = 0;

            // Id converts to decimal for the comparison, so an Id of 0 (a row never given one)
            // skips the history entry, while an Id of 7 writes it.
            if (!Zero.Equals(Id))
                ClassificationUserHist.Add(HistSourceEnum.Classification, "Exclusão de usuário vinculado a classificação".i18n(), this);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ClassificationId
        {
            get { return m_ClassificationId.GetInt32(); }
            set { m_ClassificationId.Value = value; }
        }
          
        public string UserCode
        {
            get { return m_UserCode.GetString(); }
            set { m_UserCode.Value = value; }
        }
    }
}
