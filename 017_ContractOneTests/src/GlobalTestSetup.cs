using System.Globalization;
using System.Threading;
using NUnit.Framework;

namespace ContractOne.Tests;

[SetUpFixture]
public class GlobalTestSetup
{
    /// <summary>
    /// Configura a cultura pt-BR uma única vez, ANTES de qualquer fixture/teste
    /// rodar, tanto para a thread atual quanto como padrão para novas threads.
    /// </summary>
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        var cultureInfo = new CultureInfo("pt-BR");
        Thread.CurrentThread.CurrentCulture = cultureInfo;
        Thread.CurrentThread.CurrentUICulture = cultureInfo;
        // Setting the thread defaults as well means threads started later by tests, such as the
        // per-thread transaction tests, also run under pt-BR rather than the machine culture.
        CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
        CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
    }
}
