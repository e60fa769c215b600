/*
 * Tests for the Setting object returned by Setting.GetSetting: one is always returned, Update
 * rejects an empty company list, and a company that is added and updated is read back with the
 * same fields.
 */
using ContractOne.DI.Settings;

using Obberel.DI;

using NUnit.Framework;

namespace ContractOneTesteNUnit.SettingTests;

[TestFixture]
public class SettingTest : TestBase
{
    [Test]
    public void SempreDeveExistirUmaConfiguracao()
    {
        Setting config = Setting.GetSetting();
        Assert.NotNull(config);

    }

    [Test]
    public void DeveHaverAoMenosUmaEmpresaCadastrada()
    {
        Setting config = Setting.GetSetting();

        config.Companies = new();

        // Assert.Throws requires exactly Exception and not a subclass; the string is only NUnit's
        // failure text.
        Assert.Throws<Exception>(() => config.Update(), "Deve haver ao menos uma empresa cadastrada.");
    }

    [Test]
    public void DeveSalvarRegistroNoBancoDedados()
    {
        Setting config = Setting.GetSetting();

        config.CompanyFromEnum = CompanyFromEnum.SboCompany;

        // Company 4 is added only when it is absent, and the count check below expects it to be
        // the only stored company.
        if (!config.Companies.Exists(c => c.Id == 4))
            config.Companies.Add(new CompanySource
            {
                Id = 4,
                CompanyName = "EMPRESA EXEMPLO",
                CompanyDb = DatabaseName,
                UserName = "manager",
                Password = "<password>"
            });

        Assert.DoesNotThrow(() => config.Update());

        // Reading the setting again checks what GetSetting returns after Update, not the edited
        // instance.
        Setting saved = Setting.GetSetting();

        Assert.AreEqual(1, saved.Companies.Count);
        Assert.AreEqual(4, saved.Companies.First().Id);
        Assert.AreEqual("EMPRESA EXEMPLO", saved.Companies.First().CompanyName);
        Assert.AreEqual(DatabaseName, saved.Companies.First().CompanyDb);
        Assert.AreEqual("manager", saved.Companies.First().UserName);
        Assert.AreEqual("<password>", saved.Companies.First().Password);
    }
}
