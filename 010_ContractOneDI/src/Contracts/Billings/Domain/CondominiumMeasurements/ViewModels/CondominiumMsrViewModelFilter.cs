/*
 * Plain container of filter criteria for condominium measurements, with auto-properties and no
 * logic. Unset values keep their defaults: 0 for the ints and the enum, null for the strings, and
 * DateTime.MinValue for both dates.
 */
using System;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels
{
    public class CondominiumMsrViewModelFilter
    {
        public int ContractId { get; set; }
        public int CompanyId { get; set; }
        public string CardCode { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public CondominiumMeasurementStatusEnum CondMsrStatusEnum { get; set; }
        public int ClassificationId { get; set; }
        public string UndertakingCode { get; set; }
        public string ProductCode { get; set; }
        public int CondominiumMeasurementId { get; set; }

        /// <summary>
        /// Inside this struct nameof(ContractId) names the struct's own field, yet yields the same
        /// text "ContractId" as the outer property, so these strings stay equal to the property
        /// names after renames made with refactoring tools.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string CompanyId = nameof(CompanyId);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string StartDate = nameof(StartDate);
            public static readonly string EndDate = nameof(EndDate);
            public static readonly string CondMsrStatusEnum = nameof(CondMsrStatusEnum);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string UndertakingCode = nameof(UndertakingCode);
            public static readonly string ProductCode = nameof(ProductCode);
            public static readonly string CondominiumMeasurementId = nameof(CondominiumMeasurementId);
        }
    }

}
