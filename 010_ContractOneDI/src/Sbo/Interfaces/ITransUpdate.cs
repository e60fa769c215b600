/*
 * Declares settable AlterProcedure, start and end texts and a procedure name, plus Update and
 * Exists, which take only a company database.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface ITransUpdate
    {
        AlterProcedure AlterProcedure { get; set; }
        string StartText { get; set; }
        string EndText { get; set; }
        string ProcName { get; set; }

        void Update(string pCompanyDb);
        bool Exists(string pCompanyDb);        
    }
}
