/*
 * A history record for a user field. It stores the field's id, name and table, plus an int history
 * type exposed as HistTypeEnum. Unlike the sibling classes, Add here is an instance method: it
 * copies the identifying values from a UserFieldD, sets the source to UserFieldD, and calls the
 * parameterless base Add. That call raises OnBeforeAdd, which requires all four of these values to
 * be filled in.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;

namespace ContractOne.DI.Historics
{
    public class UserFieldDHist : HistoricAbstract
    {
        readonly TableAdapterField m_UserFieldId = new TableAdapterField(FieldsName.UserFieldId, FieldsDescription.UserFieldId, DbType.Int32);
        readonly TableAdapterField m_FieldName = new TableAdapterField(FieldsName.FieldName, FieldsDescription.FieldName, 100);
        readonly TableAdapterField m_SboTableName = new TableAdapterField(FieldsName.SboTableName, FieldsDescription.SboTableName, 100);
        readonly TableAdapterField m_HistType = new TableAdapterField(FieldsName.HistType, FieldsDescription.HistType, DbType.Int32);
        public UserFieldDHist()
            : base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(UserFieldDHist_OnBeforeAdd);
        }

        void UserFieldDHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {

            // The int is promoted to decimal, so this throws exactly when UserFieldId is 0. Each
            // message starts with the field's description text.
            if ((decimal)0 == UserFieldId) throw new Exception(FieldsDescription.UserFieldId + " é obrigatório para geração de histórico");
            if (string.IsNullOrEmpty(FieldName)) throw new Exception(FieldsDescription.FieldName + " não informado");
            if (string.IsNullOrEmpty(SboTableName)) throw new Exception(FieldsDescription.SboTableName + " não informada");
            // A HistTypeEnum member whose number is 0 can never be saved, because this check
            // rejects it.
            if (HistType == 0) throw new Exception(FieldsDescription.HistType + " não informado");

        }

        public int UserFieldId
        {
            get
            {
                return m_UserFieldId.GetInt32();
            }
            set
            {
                m_UserFieldId.Value = value;
            }
        }

        public string FieldName
        {
            get
            {
                return m_FieldName.GetString();
            }
            set
            {
                m_FieldName.Value = value;
            }

        }

        public string SboTableName
        {
            get
            {
                return m_SboTableName.GetString();
            }
            set
            {
                m_SboTableName.Value = value;
            }
        }

        public int HistType
        {
            get
            {
                return m_HistType.GetInt32();
            }
            set
            {
                m_HistType.Value = value;
            }
        }
        /// <summary>
        /// A plain cast in both directions, so the stored HistType number is the enum's underlying
        /// int value.
        /// </summary>
        public HistTypeEnum HistTypeEnum
        {
            get
            {
                return (HistTypeEnum)this.HistType;
            }
            set
            {
                this.HistType = (int)value;
            }
        }



        /// <summary>
        /// Call this on an instance, typically one made through DBContractOne like the siblings.
        /// this.Add() resolves to the base parameterless Add, not to this overload. userField must
        /// not be null, since its Id is read first.
        /// </summary>
        public void Add(string hist, UserFieldD userField, HistTypeEnum histType)
        {
            this.UserFieldId = userField.Id;
            this.LineId = 0;
            this.FieldName = userField.FieldName;
            this.SboTableName = userField.SboTableName;
            this.Hist = hist;
            this.SourceEnum = HistSourceEnum.UserFieldD;
            this.HistTypeEnum = histType;
            this.Add();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UserFieldDHist");
        }

        public struct FieldsName
        {
            public static readonly string UserFieldId = "UserFieldId";
            public static readonly string FieldName = "FieldName";
            public static readonly string SboTableName = "SboTableName";

            /// <summary>
            /// HistType is held as an int column; HistTypeEnum is only a typed view over it.
            /// </summary>
            public static readonly string HistType = "HistType";
        }

        public struct FieldsDescription
        {
            public static readonly string UserFieldId = "Nº do campo";
            public static readonly string FieldName = "Nome do campo";
            public static readonly string SboTableName = "Tabela do Campo";
            public static readonly string HistType = "Tipo de histórico";
        }
    }
}
