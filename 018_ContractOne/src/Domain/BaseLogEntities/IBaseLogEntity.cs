/*
 * Lists the audit fields each log entity carries: instance number, source key, machine, date, user
 * name and deletion flag.
 */
namespace ContractOne.Domain.BaseLogEntities;

public interface IBaseLogEntity
{
    int InstanceLog { get; set; }
    string BaseIdLog { get; set; }
    string MachineLog { get; set; }
    DateTime DateAddLog { get; set; }
    string UserNameLog { get; set; }
    bool WasDeletedLog { get; set; }
}
