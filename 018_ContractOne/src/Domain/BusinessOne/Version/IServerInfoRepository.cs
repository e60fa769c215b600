/*
 * Declares bool checks on the server version. The parameterless methods each answer one fixed
 * comparison that is named in the identifier. EqualStartWith and EqualOrMoreThenVersion take the
 * version to compare as a string.
 */
using System;

namespace ContractOne.Domain.BusinessOne.Version
{
    public interface IServerInfoRepository
    {
        bool EqualOrMoreThenSap91Pl04();
        bool EqualOrMoreThenSap91Pl09();
        bool EqualOrMoreThenSap882Pl4();
        bool EqualOrMoreThenSap9Pl4();
        bool EqualOrMoreThenSap9P04();
        bool EqualOrMoreThenSap9P07();
        bool IsSap882();

        bool EqualOrMoreThenSap92Pl05();
        bool EqualOrMoreThenSap92Pl04();
        bool EqualOrMoreThenSap882PL4();

        bool EqualOrMoreThenSap10Pl01();

        bool EqualOrMoreThenSap10PL04();
        bool EqualOrMoreThenSap10PL05();

       bool EqualStartWith(string sapVersion);       
       bool EqualOrMoreThenVersion(string sapVersion);
    }
}
