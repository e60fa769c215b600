/*
 * A settable record that describes one Windows service registration: its names, service class,
 * dependency, executable path and options.
 */
namespace ContractOne.Shared.Web.Admin;

public class ServiceDefinition
{
    public string ServiceName { get; set; }
    public string ViewName { get; set; }
    public Type ServiceClass { get; set; }
    public string ServiceDependencyName { get; set; }
    public string ExeServicePath { get; set; }
    public string Options { get; set; }
    /// <summary>
    /// Starts empty, unlike the other strings, which start null.
    /// </summary>
    public string Arguments { get; set; } = string.Empty;
}
