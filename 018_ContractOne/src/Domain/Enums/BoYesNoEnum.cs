/*
 * Yes/no flag with a fixed COM Guid, where no is 0 and yes is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace ContractOne.Domain.Enums
{
    [Guid("2BB4DFED-2B33-5CE2-F4A8-A4335A82E224")]
    public enum BoYesNoEnum
    {
        tNO,
        tYES
    }
}
