/*
 * Log metadata carried as a DTO: instance number, base id as text, machine, date added, user and a
 * deleted flag.
 */
namespace ContractOne.Domain.BaseLogEntities.DTOs
{
    public class BaseLogEntityDto
    {
        public int InstanceLog { get; set; }
        public string BaseIdLog { get; set; }
        public string? MachineLog { get; set; }
        public DateTime DateAddLog { get; set; }
        public string? UserNameLog { get; set; }
        public bool WasDeletedLog { get; set; }        
    }
}
