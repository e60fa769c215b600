/*
 * Records one history entry for a contract. Validate stamps the entry with time, user and machine,
 * then rejects an entry whose source is None.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Contracts.ContractHistories
{
    public class ContractHist
    {
        public int Id { get; set; }
        public int LineId { get; set; }
        public string Hist { get; set; }
        public DateTime DateAdd { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public int SourceId { get; set; }
        public int ContractId { get; set; }
        public HistSourceEnum HistSourceEnum
        {
            get => (HistSourceEnum)SourceId;
            set => SourceId = value.To<int>();
        }
        /// <summary>
        /// The stamping happens before the check, so the fields are overwritten even when the
        /// method throws. DateAdd uses local time.
        /// </summary>
        public void Validate(string userName)
        {
            DateAdd = DateTime.Now;
            UserName = userName;
            MachineName = System.Environment.MachineName;

            if (HistSourceEnum.Equals(HistSourceEnum.None))
            {
                // Throws a plain Exception rather than returning an Exceptions collection like the
                // other domain classes.
                throw new Exception(MessageService.Message(MessageSystem.EmpryHistSource));
            }
        }
    }
}
