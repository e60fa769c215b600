using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.AlertMessage
{
    /// <summary>
    /// One alert message as received by a user.
    /// </summary>
    public class AlertMessage
    {
        public int AlertCode { get; set; }
        public short UserSign { get; set; }

        /// <summary>
        /// determina se a mensagen foi aberta (0 - aberta, 1 - fechada)
        /// </summary>
        public string Opened { get; set; }

        /// <summary>
        /// Data do envio da mensagem
        /// </summary>
        public DateTime? RecDate { get; set; }
        /// <summary>
        /// Combines RecDate with RecTime. It is computed on every read and never stored.
        /// </summary>
        public DateTime? RecFullDate { get { return GetFullDate(); } }

        /// <summary>
        /// Hora do envio da mensagem
        /// </summary>
        public short RecTime { get; set; }

        /// <summary>
        /// Sim - Foi lida
        /// Nao - não foi lida
        /// </summary>
        public string WasRead { get; set; }

        /// <summary>
        /// Sim - Deletada
        /// Nao - Não
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Sim - Falha de Envio
        /// Nao - Sem falha de envio
        /// </summary>
        public string Failed { get; set; }

        public virtual Message Message { get; set; }

        /// <summary>
        /// With no RecDate it returns DateTime.MinValue instead of null.
        /// </summary>
        private DateTime? GetFullDate()
        {
            if (RecDate is null)
            {
                return DateTime.MinValue;
            }
            // RecTime holds the time as HHMM. For 930, padding gives "0930", which is 09:30. A
            // value whose hours exceed 23 or whose minutes exceed 59 makes the DateTime
            // constructor throw.
            var time = RecTime.ToString().PadLeft(4, '0');
            var hours = time.Substring(0, 2).To<int>();
            var minuts = time.Substring(2, 2).To<int>();
            return new DateTime(RecDate.Value.Year, RecDate.Value.Month, RecDate.Value.Day,
                hours, minuts, 0);
        }
    }
}
