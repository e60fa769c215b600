/*
 * Maps a product row of IV_C1_UndertakingProduct through LinqToDB and carries the product's own
 * checks. Validate enforces required, nonzero and length-limited text fields and throws a
 * localized Exception on the first failure. The status helpers read the integer Status column
 * through the StatusEnum cast, and ValidIfAvailable and CanAddNewPeriod build on them. Members
 * marked NotColumn are not persisted.
 */
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    [Table(Name = "IV_C1_UndertakingProduct")]
    public class UndertakingProduct
    {
        /// <summary>
        /// The database assigns Id on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column] public int UndertakingId { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string ParentCode { get; set; }
        [Column] public DateTime CreateDate { get; set; }
        [Column] public DateTime? UpdateDate { get; set; }
        [Column] public int AreaTypeId { get; set; }
        [Column] public int ProductUnitTypeId { get; set; }
        [Column] public int ActivityGroupId { get; set; }
        [Column] public bool Postable { get; set; }
        [Column] public int Status { get; set; }
        [Column] public string Place { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public decimal LeftLand { get; set; }
        [Column] public decimal RightLand { get; set; }
        [Column] public decimal FundLand { get; set; }
        [Column] public decimal FreightLand { get; set; }
        [Column] public decimal AreaTotal { get; set; }
        [Column] public string PrjCode { get; set; }
        [Column] public string OcrCode { get; set; }
        [Column] public string OcrCode2 { get; set; }
        [Column] public string OcrCode3 { get; set; }
        [Column] public string OcrCode4 { get; set; }
        [Column] public string OcrCode5 { get; set; }
        [Column] public decimal CalculationFactor { get; set; }
        [Column] public decimal Weight { get; set; }
        [Column] public decimal CommonCharges { get; set; }
        [Column] public decimal CondominiumFee { get; set; }
        /// <summary>
        /// StatusEnum is a view over Status: setting either changes the same stored integer, and an
        /// integer with no enum member still casts without error.
        /// </summary>
        [NotColumn] public UndertakingProductStatusEnum StatusEnum
        {
            get => (UndertakingProductStatusEnum)Status; set => Status = (int)value;
        }

        /// <summary>
        /// TempId and UndertakingTempId exist only on the in-memory object and are never written to
        /// the table.
        /// </summary>
        [NotColumn]
        public int TempId { get; set; }
        [NotColumn]
        public int UndertakingTempId { get; set; }

        /// <summary>
        /// Checks run in order and stop at the first failure, so a null Code is reported before any
        /// length check. Code and Name allow at most 100 characters, Place 400 and Comments 4000.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Code))
                throw new Exception(LanguageExtension.i18n("Código não informado."));
            // Only the exact text "0" is rejected here; "00" or " 0" pass this check.
            if ("0".Equals(Code))
                throw new Exception(LanguageExtension.i18n("Informe um código diferente de zero"));
            // The arguments fill {0} with the limit and {1} with the actual length, so a
            // 120-character code reports 100 and 120.
            if (Code.Length > 100)
                throw new Exception(LanguageExtension
                    .i18n("Campo código não pode conter mais que {0} caracteres. Tamanho atual: {1}",
                    new object[] { 100, Code.Length }));

            // Name is checked after Code, so a product missing both reports only the Code error.
            if (string.IsNullOrEmpty(Name))
                throw new Exception(LanguageExtension.i18n("Nome não informado"));
            if (Name.Length > 100)
                throw new Exception(LanguageExtension
                    .i18n("Campo nome não pode conter mais que {0} caracteres. Tamanho atual: {1}",
                    new object[] { 100, Name.Length }));

            // Place and Comments are optional, so a null value skips the length check.
            if (Place != null && Place.Length > 400)
                throw new Exception(LanguageExtension
                    .i18n("Campo local não pode conter mais que {0} caracteres. Tamanho atual: {1}",
                    new object[] { 400, Place.Length }));

            if (Comments != null && Comments.Length > 4000)
                throw new Exception(LanguageExtension
                    .i18n("Campo observações não pode conter mais que {0} caracteres. Tamanho atual: {1}",
                    new object[] { 4000, Comments.Length }));
        }

        /// <summary>
        /// Throws with the product's code and name for any status other than Available, including
        /// Unavailable and Blocked.
        /// </summary>
        public void ValidIfAvailable()
        {
            if (!IsAvailable())
                throw new Exception(LanguageExtension.i18n("Produto [{0}]-[{1}] não está disponível.", new object[] { Code, Name }));
        }

        public bool IsAvailable()
            => UndertakingProductStatusEnum.Available.Equals(StatusEnum);
        public bool IsUnavailable()
            => UndertakingProductStatusEnum.Unavailable.Equals(StatusEnum);
        public bool IsBlocked()
            => UndertakingProductStatusEnum.Blocked.Equals(StatusEnum);

        /// <summary>
        /// A new period is allowed for Available or Unavailable products, so Blocked and any other
        /// status value is refused.
        /// </summary>
        public bool CanAddNewPeriod()
            => IsAvailable() || IsUnavailable();
    }
}
