/*
 * Base type for one group of choices in the expression editor. The integer Id doubles as an
 * ExpressionOptionTypeEnum value. Subclasses decide, through FillLines, which ExpressionLine items
 * the group holds.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.DocumentExpressions.ExpressionEditor
{
    public abstract class ExpressionOption
    {
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string ExpressionOptionType = "ExpressionOptionType";
        }

        public abstract int Id { get; }

        public abstract string Description { get; }

        public abstract void FillLines(List<ExpressionLine> lines);

        public List<ExpressionLine> Lines { get; set; }

        /// <summary>
        /// Casts Id directly, so each subclass's Id must be an ExpressionOptionTypeEnum value for
        /// these checks to work.
        /// </summary>
        public ExpressionOptionTypeEnum ExpressionOptionType
        {
            get { return (ExpressionOptionTypeEnum)Id; }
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
