/*
 * Holds a progress step: Current out of Total, with a Description.
 */
namespace ContractOne.DI.Migration.SBO
{
    public class RunnerProgress
    {
        public int Current { get; set; }
        public string Description { get; set; }
        public int Total { get; set; }
    }
}
