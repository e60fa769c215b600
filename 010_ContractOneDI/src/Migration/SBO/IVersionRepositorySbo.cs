/*
 * Lists all VersionRow records or adds one.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Migration.SBO;

public interface IVersionRepositorySbo
{
    List<VersionRow> GetAll();

    void Add(VersionRow versionRow);
}
