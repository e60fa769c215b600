/*
 * Carries a fixed COM Guid. The explicit values 1 and 3 are what casts rely on, so keep them.
 */
using System;
using System.Runtime.InteropServices;

namespace ContractOne.Domain.Enums
{
    [Guid("054F484C-9381-48F6-9A04-D38496798218")]
    public enum BoUDOObjType
    {
        boud_MasterData = 1, 
        boud_Document = 3
    }
}
