using System;

namespace LicenseControlLib
{
    public static class LicenceTypeName
    {
        /// <summary>
        /// Number stored in a licence key to its type; a number of no type gives None.
        /// </summary>
        public static LicenceTypeEnum toLicenseTypeEnum(int value)
            => Enum.IsDefined(typeof(LicenceTypeEnum), value) ? (LicenceTypeEnum)value : LicenceTypeEnum.None;
    }
}
