/*
 * Extension methods on ApprovalPlaceEnum that answer per-place questions, plus a description
 * lookup that reads the place row.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.Framework;
using System;

namespace ContractOne.DI.Approvals
{
    public static class PlaceExtetions
    {
        /// <summary>
        /// Every place except purchase requests has ranges.
        /// </summary>
        public static bool HaveRange(this ApprovalPlaceEnum place)
        {
            return place != ApprovalPlaceEnum.RequestPurchase;
        }

        public static bool ByQuantity(this ApprovalPlaceEnum place)
        {
            return place == ApprovalPlaceEnum.Quotation;
             
        }

        public static bool OnlyAll(this ApprovalPlaceEnum place)
        {
            return place == ApprovalPlaceEnum.Quotation;
        }

        /// <summary>
        /// Queries the database on every call, using the enum converted to its int key.
        /// </summary>
        public static String Description(this ApprovalPlaceEnum placeEnum)
        {
            var place = DBContractOne.GetByKey<ApprovalPlace>(placeEnum.To<int>(), "Local de Aprovação".i18n());
            return place.Description;
        }
    }
}
