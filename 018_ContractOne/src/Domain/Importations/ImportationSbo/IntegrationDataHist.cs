/*
 * Maps one integration history record to the IV_C1_IntegrationDataHist table through LinqToDB
 * attributes, with each property stored in the column of the same name. Id is the identity primary
 * key, so the database assigns it on insert and callers leave it unset.
 */
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    [Table("IV_C1_IntegrationDataHist")]
    public class IntegrationDataHist
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public DateTime DateAdd { get; set; }

        [Column]
        public int Type { get; set; }

        [Column]
        public int DocRef { get; set; }

        [Column]
        public decimal DocTotal { get; set; }

        [Column]
        public string Reason { get; set; }

        [Column]
        public string Comment { get; set; }

        /// <summary>
        /// Stored here as a plain int, while IntegrationDataHistDto exposes the same value as
        /// IntegrationSourceEnum.
        /// </summary>
        [Column]
        public int IntegrationSource { get; set; }

        [Column]
        public string DocRefWebHook { get; set; }
    }
}
