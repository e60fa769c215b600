using System;
using ContractOne.UI.Approvations;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Aprovador Substituto opened by a user who is no superuser: read access to the approval substitute entry of the
    /// permission tree (P_C_AS) opens it; read access to another entry alone (the product sale report's, P_C_PSR) does not.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ApprovalSubstitutePermissionTests
    {
        [Test]
        public void The_screen_opens_by_the_approval_substitute_right()
        {
            var opens = AddOn.Instance.OnUi(() =>
            {
                var user = Obberel.UI.Application.GetInstance().Company.UserName;
                bool OpensWith(string permId)
                {
                    Execute(@"INSERT INTO ""USR3"" (""UserLink"", ""PermId"", ""Permission"") SELECT ""USERID"", " + Marker(0) + @", 'R' FROM ""OUSR"" WHERE ""USER_CODE"" = " + Marker(1), permId, user);
                    try { new ApprovalSubstituteForm().Dispose(); return true; }
                    catch (UnauthorizedAccessException) { return false; }
                    finally { Execute(@"DELETE FROM ""USR3"" WHERE ""PermId"" = " + Marker(0) + @" AND ""UserLink"" IN (SELECT ""USERID"" FROM ""OUSR"" WHERE ""USER_CODE"" = " + Marker(1) + ")", permId, user); }
                }
                Execute(@"UPDATE ""OUSR"" SET ""SUPERUSER"" = 'N' WHERE ""USER_CODE"" = " + Marker(0), user);
                try { return (OpensWith("P_C_AS"), OpensWith("P_C_PSR")); }
                finally { Execute(@"UPDATE ""OUSR"" SET ""SUPERUSER"" = 'Y' WHERE ""USER_CODE"" = " + Marker(0), user); }
            });
            Assert.That(opens, Is.EqualTo((true, false)), "opened with the approval substitute right / with the product sale report's alone");
        }
    }
}
