/*
 * Single-column view model that exposes DateAdd as a DateTime, reusing ContractAdditive's column
 * name and description so both map to the same column; the Create override has an empty body, so
 * calling it does nothing.
 */
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Additivies.ViewModels
{
    public class ContractAdditiveDate : Obberel.DI.TableAdapter
    {
        public struct FieldsName
        {
            /// <summary>
            /// Borrowed from ContractAdditive, so renaming it there renames this column too.
            /// </summary>
            public static readonly string DateAdd = ContractAdditive.FieldsName.DateAdd;
        }

        public struct FieldsDescription
        {
            public static readonly string DateAdd = ContractAdditive.FieldsDescription.DateAdd;
        }

        private readonly Obberel.DI.TableAdapterField m_DateAdd = new Obberel.DI.TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

        public ContractAdditiveDate()
        { }

        public override void Create()
        { }

        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }
    }
}
