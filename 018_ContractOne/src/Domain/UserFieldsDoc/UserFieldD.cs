/*
 * Maps a user-defined document field definition in IV_C1_UserFieldD, with typed enum views over
 * its integer Type, DocumentType, DocumentLineType and Validation columns. The predicates classify
 * a field by document kind (contract or measurement) and by level (header or line). Value is not
 * stored; the service fills it with the value read for one document.
 */
using ContractOne.Domain.Approvals;
using LinqToDB.Mapping;
using System;
using System.Data;

namespace ContractOne.Domain.UserFieldsDoc
{
    [Table(Name = "IV_C1_UserFieldD")]
    public class UserFieldD
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        #region SAP
        [Column] public string FieldName { get; set; }
        [Column] public string FieldDescription { get; set; }
        [Column] public int UFDocLineId { get; set; }
        [Column] public string SboTableName { get; set; }
        [Column] public int Type { get; set; }
        [Column] public bool Mandatory { get; set; }
        [Column] public int EditSize { get; set; }
        [Column] public bool OnSap { get; set; }
        [Column] public string DefaultVal { get; set; }
        #endregion SAP

        [Column] public int DocumentType { get; set; }
        [Column] public int DocumentLineType { get; set; }
        [Column] public string ValidValues { get; set; }
        [Column] public bool Required { get; set; }
        [Column] public string LinkedTable { get; set; }
        [Column] public bool CopyToMeasurement { get; set; }
        [Column] public int FieldBaseId { get; set; }
        [Column] public int UserFieldQueryId { get; set; }
        [Column] public int Validation { get; set; }
        [NotColumn] public object Value { get; set; }
        /// <summary>
        /// The stored integer is cast to System.Data.DbType, and that type is later passed as the
        /// field type of a marketing document user field.
        /// </summary>
        [NotColumn]
        public DbType TypeEnum
        {
            get => (DbType)Type;
            set => Type = (int)value;
        }

        [NotColumn]
        public ApprovalPlaceEnum DocumentTypeEnum
        {
            get => (ApprovalPlaceEnum)DocumentType;
            set => DocumentType = (int)value;
        }

        /// <summary>
        /// Each enum wrapper writes through to its integer column, so setting the enum and setting
        /// the raw value are interchangeable.
        /// </summary>
        [NotColumn]
        public UserFieldDocumentLineTypeEnum DocumentLineTypeEnm
        {
            get => (UserFieldDocumentLineTypeEnum)DocumentLineType;
            set => DocumentLineType = (int)value;
        }

        [NotColumn]
        public UserFieldValidationEnum ValidationEnum
        {
            get => (UserFieldValidationEnum)Validation;
            set => Validation = (int)value;
        }

        /// <summary>
        /// The paired predicates need both place and line type to match; a Contract field of Line
        /// type gives ContractLine true and ContractHeader false.
        /// </summary>
        public bool ContractHeader()
            => DocumentTypeEnum == ApprovalPlaceEnum.Contract
            && DocumentLineTypeEnm == UserFieldDocumentLineTypeEnum.Header;

        public bool ContractLine()
            => DocumentTypeEnum == ApprovalPlaceEnum.Contract
            && DocumentLineTypeEnm == UserFieldDocumentLineTypeEnum.Line;

        public bool IsMeasurement()
            => DocumentTypeEnum == ApprovalPlaceEnum.Measurement
            && DocumentLineTypeEnm == UserFieldDocumentLineTypeEnum.Header;

        public bool IsMeasurementLine()
            => DocumentTypeEnum == ApprovalPlaceEnum.Measurement
            && DocumentLineTypeEnm == UserFieldDocumentLineTypeEnum.Line;

        /// <summary>
        /// Unlike IsMeasurement, this ignores the line type, so it is true for measurement header
        /// and line fields alike.
        /// </summary>
        public bool IsFieldMeasurement()
            => DocumentTypeEnum == ApprovalPlaceEnum.Measurement;

        public bool IsFieldContract()
            => DocumentTypeEnum == ApprovalPlaceEnum.Contract;
    }
}
