/*
 * Verifies the flag helpers on UserSbo and the enum views over its "Y"/"N" string fields.
 * IsSuperUser and IsActive are checked against exact, case-sensitive matches. SUPERUSERENUM and
 * LockedEnum are checked in both directions: reading converts the string to eYesNo, and writing
 * stores the matching string back in SUPERUSER or Locked. The last test round-trips the plain
 * properties.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Sbo.Users;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.Users
{
    [TestFixture]
    public class UserSboTests
    {
        [Test]
        public void IsSuperUser_DeveRetornarTrue_QuandoSuperUserForYes()
        {
            var sut = new UserSbo { SUPERUSER = "Y" };

            var result = sut.IsSuperUser();

            Assert.That(result, Is.True);
        }

        /// <summary>
        /// Only an exact uppercase "Y" counts, so "N", null, the empty string and lowercase "y"
        /// must all report false; any trimming or case-insensitive comparison breaks these cases.
        /// </summary>
        [TestCase("N")]
        [TestCase(null)]
        [TestCase("")]
        [TestCase("y")]
        public void IsSuperUser_DeveRetornarFalse_QuandoSuperUserNaoForYes(string? superUser)
        {
            var sut = new UserSbo { SUPERUSER = superUser };

            var result = sut.IsSuperUser();

            Assert.That(result, Is.False);
        }

        [Test]
        public void IsActive_DeveRetornarTrue_QuandoLockedForNo()
        {
            var sut = new UserSbo { Locked = "N" };

            var result = sut.IsActive();

            Assert.That(result, Is.True);
        }

        /// <summary>
        /// IsActive is true only when Locked is uppercase "N"; a null or empty Locked counts as not
        /// active rather than defaulting to unlocked.
        /// </summary>
        [TestCase("Y")]
        [TestCase(null)]
        [TestCase("")]
        [TestCase("n")]
        public void IsActive_DeveRetornarFalse_QuandoLockedNaoForNo(string? locked)
        {
            var sut = new UserSbo { Locked = locked };

            var result = sut.IsActive();

            Assert.That(result, Is.False);
        }

        [TestCase("Y", eYesNo.Yes)]
        [TestCase("N", eYesNo.No)]
        [TestCase(null, default(eYesNo))]
        public void SUPERUSERENUM_DeveConverterString_QuandoSuperUserForDefinido(string? superUser, eYesNo esperado)
        {
            var sut = new UserSbo { SUPERUSER = superUser };

            var result = sut.SUPERUSERENUM;

            Assert.That(result, Is.EqualTo(esperado));
        }

        [TestCase(eYesNo.Yes, "Y")]
        [TestCase(eYesNo.No, "N")]
        [TestCase(default(eYesNo), "")]
        public void SUPERUSERENUM_DeveAtualizarSuperUser_QuandoEnumForAtribuido(eYesNo valor, string esperado)
        {
            var sut = new UserSbo
            {
                SUPERUSERENUM = valor
            };

            var result = sut.SUPERUSER;

            Assert.That(result, Is.EqualTo(esperado));
        }

        [TestCase("Y", eYesNo.Yes)]
        [TestCase("N", eYesNo.No)]
        [TestCase(null, default(eYesNo))]
        public void LockedEnum_DeveConverterString_QuandoLockedForDefinido(string? locked, eYesNo esperado)
        {
            var sut = new UserSbo { Locked = locked };

            var result = sut.LockedEnum;

            Assert.That(result, Is.EqualTo(esperado));
        }

        [TestCase(eYesNo.Yes, "Y")]
        [TestCase(eYesNo.No, "N")]
        [TestCase(default(eYesNo), "")]
        public void LockedEnum_DeveAtualizarLocked_QuandoEnumForAtribuido(eYesNo valor, string esperado)
        {
            var sut = new UserSbo
            {
                LockedEnum = valor
            };

            var result = sut.Locked;

            Assert.That(result, Is.EqualTo(esperado));
        }

        [Test]
        public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
        {
            var sut = new UserSbo
            {
                USER_CODE = "manager",
                INTERNAL_K = 1,
                U_NAME = "Gerente",
                SUPERUSER = "Y",
                Locked = "N",
                Department = 2,
                GROUPS = 3,
                USERID = 4,
                FontSize = 10,
                E_Mail = "gerente@teste.com"
            };

            Assert.That(sut.USER_CODE, Is.EqualTo("manager"));
            Assert.That(sut.INTERNAL_K, Is.EqualTo(1));
            Assert.That(sut.U_NAME, Is.EqualTo("Gerente"));
            Assert.That(sut.SUPERUSER, Is.EqualTo("Y"));
            Assert.That(sut.Locked, Is.EqualTo("N"));
            // Department, GROUPS and USERID are compared as short, so the expected values are cast
            // to match.
            Assert.That(sut.Department, Is.EqualTo((short)2));
            Assert.That(sut.GROUPS, Is.EqualTo((short)3));
            Assert.That(sut.USERID, Is.EqualTo((short)4));
            Assert.That(sut.FontSize, Is.EqualTo(10));
            Assert.That(sut.E_Mail, Is.EqualTo("gerente@teste.com"));
        }
    }
}
