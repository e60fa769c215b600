using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using Task = ContractOne.DI.Budget.Task;

namespace ContractOne.UI.Budget
{
    /// <summary>
    /// A task of its pattern, shown and saved as in the composition screen.
    /// </summary>
    public class TaskForm : CompostionForm
    {
        public TaskForm(Task task) : base(DBContractOne.GetByKey<Pattern>(task.PatternId), task)
        {
            Name = "TaskForm";
            Text = "Tarefa";
        }
    }
}
