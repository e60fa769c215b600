/*
 * Reads a version string: Is92 and Is93 test its leading characters, and the authorizer-substitute
 * check compares its integer form with 1000180. For example, a string that converts to 1000190
 * passes and 930250 fails; any exception during conversion returns false.
 */
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Sbo;
public class SAPVersion
{
    public SAPVersion()
    {
        Version = string.Empty;
    }

    public string Version { get; set; }

    public bool Is92 => Version.StartsWith("92");

    public bool Is93 => Version.StartsWith("93");

    public bool IsVersionSupportAuthorizerSubstitute()
    {
        try
        {
            var sapVersion = Version.To<int>();

            if (sapVersion >= 1000180)
                return true;
        }
        catch (Exception)
        {
            return false;
        }

        return false;
    }
}
