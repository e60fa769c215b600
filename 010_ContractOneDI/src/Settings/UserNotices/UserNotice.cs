/*
 * Maps one row of the prefixed UserNotice table, which records that a given user has been shown a
 * given notice key and when. Each property reads and writes its value through a TableAdapterField
 * from the Vars region. Each field takes its column name from FieldsName and its label from
 * FieldsDescription, so renaming a column means changing only FieldsName. UserNoticeService
 * creates these records after a notice is displayed and later reads them by UserCode to decide
 * whether the notice should appear again.
 */
using Obberel.DI;
using System;
using System.Data;
using static ContractOne.Domain.Prefix;

namespace ContractOne.DI.Settings.UserNotices
{
    /// <summary>
    /// Registro de aviso exibido para um usuário. Impede que o mesmo aviso
    /// de uma mesma versão seja exibido mais de uma vez para o usuário.
    /// </summary>
    public class UserNotice : TableAdapter
    {
        #region Constructors
        public UserNotice() : base(Definition.TableName, false)
        {
        }
        #endregion

        #region Vars
        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);
        TableAdapterField m_NoticeKey = new TableAdapterField(FieldsName.NoticeKey, FieldsDescription.NoticeKey, 50);
        TableAdapterField m_ShownAt = new TableAdapterField(FieldsName.ShownAt, FieldsDescription.ShownAt, DbType.DateTime);
        #endregion

        #region Properties
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string UserCode { get => m_UserCode.GetString(); set => m_UserCode.Value = value; }
        public string NoticeKey { get => m_NoticeKey.GetString(); set => m_NoticeKey.Value = value; }
        /// <summary>
        /// ShownAt holds local time, because the service fills it with DateTime.Now.
        /// </summary>
        public DateTime ShownAt { get => m_ShownAt.GetDateTime(); set => m_ShownAt.Value = value; }
        #endregion

        public struct Definition
        {
            /// <summary>
            /// The physical table name is whatever Prefix.DefaultTableName derives from the base
            /// name, not the literal word UserNotice.
            /// </summary>
            public static string TableName = Prefix.DefaultTableName("UserNotice");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UserCode = "UserCode";
            public static readonly string NoticeKey = "NoticeKey";
            public static readonly string ShownAt = "ShownAt";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string UserCode = "UserCode";
            public static readonly string NoticeKey = "NoticeKey";
            public static readonly string ShownAt = "ShownAt";
        }
    }
}
