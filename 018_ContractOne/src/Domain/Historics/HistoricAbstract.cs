/*
 * Base for history records mapped to tables: identity Id, line, time, user, machine, source and
 * the history text. SourceEnum reads and writes the SourceId column as an enum.
 */
using ContractOne.Common.Extentions;
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Historics
{
    public abstract class HistoricAbstract
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int LineId { get; set; } = 0;
        [Column]
        public DateTime DateAdd { get; set; }
        [Column]
        public string? UserName { get; set; }
        [Column]
        public string? MachineName { get; set; }
        [Column]
        public int SourceId { get; set; }
        [Column]
        public string? Hist { get; set; }


        [NotColumn]
        public HistSourceEnum SourceEnum
        {
            get { return (HistSourceEnum)SourceId; }
            // Written through the To<int> extension and read back by a direct cast.
            set { SourceId = value.To<int>(); }
        }
    }
}
