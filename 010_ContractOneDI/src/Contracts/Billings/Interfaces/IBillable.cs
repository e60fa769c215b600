/*
 * Holds a single parameterless Bill call for anything that can be billed.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IBillable {
        void Bill();
    }
}
