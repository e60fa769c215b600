/*
 * Describes a plain data item for one pickable entry in the expression editor: a document field or
 * an operator. Integer ids are exposed as enums through casting properties.
 * DocumentExpressionService looks for FieldDescription inside an expression text and copies the
 * matching lines into stored document-expression lines.
 */
using Obberel.DI;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class ExpressionLine
    {
        public struct FieldsName
        {
            public static readonly string ExpressionOptionId = "ExpressionOptionId";
            public static readonly string ExpressionOptionType = "ExpressionOptionType";
            public static readonly string SourceId = "SourceId";
            public static readonly string DocTableName = "DocTableName";
            public static readonly string DocId = "DocId";
            public static readonly string FieldName = "FieldName";
            public static readonly string FieldDescription = "FieldDescription";
            public static readonly string HasDocEntry = "HasDocEntry";
            public static readonly string Description = "Description";
            /// <summary>
            /// The name constant for TypeId is "Tipo", not the property's own name.
            /// </summary>
            public static readonly string TypeId = "Tipo";
        }

        public int ExpressionOptionId { get; set; }

        public int SourceId { get; set; }

        public string DocTableName { get; set; }

        public int DocId { get; set; }

        public string FieldName { get; set; }

        /// <summary>
        /// This is the text DocumentExpressionService searches for inside the expression with a
        /// substring test.
        /// </summary>
        public string FieldDescription { get; set; }

        public bool HasDocEntry { get; set; }

        public string Description { get; set; }

        public int TypeId { get; set; }

        /// <summary>
        /// Both enum views cast without a range check, and setting one overwrites the integer
        /// behind it.
        /// </summary>
        public DocumentExpressionLineSourceEnum SourceEnum
        {
            get { return (DocumentExpressionLineSourceEnum)SourceId; }
            set { SourceId = (int)value; }
        }

        public DocumentExpressionLineTypeEnum TypeEnum
        {
            get { return (DocumentExpressionLineTypeEnum)TypeId; }
            set { TypeId = (int)value; }
        }

        /// <summary>
        /// Has no setter, so the group is set through ExpressionOptionId.
        /// </summary>
        public ExpressionOptionTypeEnum ExpressionOptionType
        {
            get { return (ExpressionOptionTypeEnum)ExpressionOptionId; }
        }

        public bool IsExpOptionTypeFields
        {
            get { return ExpressionOptionTypeEnum.Fields.Equals(ExpressionOptionType); }
        }

        public bool IsExpOptionTypeOperators
        {
            get { return ExpressionOptionTypeEnum.Operators.Equals(ExpressionOptionType); }
        }
    }
}
