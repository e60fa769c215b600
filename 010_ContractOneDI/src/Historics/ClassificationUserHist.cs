/*
 * Records a history entry for a classification-per-user link in its own table. The static Add
 * copies Id, ClassificationId and UserCode from a ClassificationUser, sets LineId to 0, sets the
 * text and source, and calls the inherited Add. The constructor hooks OnBeforeAdd, so Validate
 * runs on every add, whether it comes through this helper or through a direct Add call on an
 * instance.
 */
using System;
using System.Data;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Historics
{
    public class ClassificationUserHist : HistoricAbstract
    {
        public ClassificationUserHist() : base(Definition.TableName)
        {
            OnBeforeAdd += ClassificationUserHist_OnBeforeAdd;
        }

        private void ClassificationUserHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Each field descriptor carries the column name, the display label from FieldsDescription
        /// and the storage type; UserCode is a text column of length 50 rather than a DbType
        /// column.
        /// </summary>
        private readonly TableAdapterField m_ClassificationUserId = new TableAdapterField(FieldsName.ClassificationUserId, FieldsDescription.ClassificationUserId, DbType.Int32);
        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);


        #region Structs
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ClassificationUserHist");
        }

        public struct FieldsName
        {
            public static readonly string ClassificationUserId = "ClassificationUserId";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string UserCode = "UserCode";
        }
        public struct FieldsDescription
        {
            public static readonly string ClassificationUserId = "Nº Class. por Usuário";
            public static readonly string ClassificationId = "Classificação";
            public static readonly string UserCode = "Usuário da Classificação";
        }
        #endregion

        #region PropBags
        /// <summary>
        /// Each property reads and writes its descriptor's value directly, so setting a property
        /// changes what the next Add stores.
        /// </summary>
        public int ClassificationUserId { get => m_ClassificationUserId.GetInt32(); set => m_ClassificationUserId.Value = value; }
        public int ClassificationId { get => m_ClassificationId.GetInt32(); set => m_ClassificationId.Value = value; }
        public string UserCode { get => m_UserCode.GetString(); set => m_UserCode.Value = value; }
        #endregion

        /// <summary>
        /// Validate is public, so callers can run the same check before calling Add; it throws
        /// instead of returning a result.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(this.ClassificationUserId))
                throw new Exception("Nº classificação por usuário é obrigatória para geração de histórico");

            if (decimal.Zero.Equals(this.ClassificationId))
                throw new Exception("Classificação é obrigatória para geração de histórico");
        }

        /// <summary>
        /// LineId is set to 0 for every entry made here, unlike ContractAdditiveHist.Add, which
        /// accepts a line number.
        /// </summary>
        public static void Add(HistSourceEnum sourceEnum, string hist, Settings.ClassificationsUsers.ClassificationUser classificationUser)
        {
            var classificationUserHist = DBContractOne.CreateObject<ClassificationUserHist>();

            classificationUserHist.ClassificationUserId = classificationUser.Id;
            classificationUserHist.ClassificationId = classificationUser.ClassificationId;
            classificationUserHist.UserCode = classificationUser.UserCode;
            classificationUserHist.LineId = 0;
            classificationUserHist.Hist = hist;
            classificationUserHist.SourceEnum = sourceEnum;
            classificationUserHist.Add();
        }
    }
}
