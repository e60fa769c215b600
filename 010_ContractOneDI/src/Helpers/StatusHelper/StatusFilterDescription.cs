/*
 * Maps approval-flow, contract and measurement statuses to localized filter labels, in masculine
 * or feminine Portuguese wording. Each overload switches on its own enum. Pending, approved and
 * disapproved map to the matching label, and any other value maps to the "show all" label. The
 * Male and Female structs hold the translated strings, which pass through i18n when each struct's
 * static fields are initialized.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Helpers.StatusHelper
{
    public struct StatusFilterDescription
    {
        public static string GetDescriptionByStatus(ApprovalFlowStatusEnum status, MessageGender messageGender = MessageGender.Male)
        {
            // The empty string is never returned, because the default branch assigns a label for
            // every status the other cases miss.
            var result = "";

            switch (status)
            {
                case ApprovalFlowStatusEnum.Pending:
                    result = messageGender == MessageGender.Female ? Female.Pending : Male.Pending;
                    break;

                case ApprovalFlowStatusEnum.Approve:
                    result = messageGender == MessageGender.Female ? Female.Approved : Male.Approved;
                    break;

                case ApprovalFlowStatusEnum.Disaprove:
                    result = messageGender == MessageGender.Female ? Female.Disaproved : Male.Disaproved;
                    break;
                default:
                    result = messageGender == MessageGender.Female ? Female.None : Male.None;
                    break;
            }

            return result;
        }

        public static string GetDescriptionByStatus(ContractStatusEnum status, MessageGender messageGender = MessageGender.Male)
        {
            var result = "";

            switch (status)
            {
                case ContractStatusEnum.PendingApproval:
                    result = messageGender == MessageGender.Female ? Female.Pending : Male.Pending;
                    break;
                // Example: GetDescriptionByStatus(ContractStatusEnum.Approved,
                // MessageGender.Female) returns Female.Approved, the i18n text for "Aprovadas".
                case ContractStatusEnum.Approved:
                    result = messageGender == MessageGender.Female ? Female.Approved : Male.Approved;
                    break;
                case ContractStatusEnum.Disapproved:
                    result = messageGender == MessageGender.Female ? Female.Disaproved : Male.Disaproved;
                    break;
                default:
                    result = messageGender == MessageGender.Female ? Female.None : Male.None;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unlike the other two overloads, this one defaults to Female, so a call without a gender
        /// gets feminine labels such as "Aprovadas".
        /// </summary>
        public static string GetDescriptionByStatus(MeasurementStatusEnum status, MessageGender messageGender = MessageGender.Female)
        {
            var result = "";
            switch (status)
            {
                case MeasurementStatusEnum.PendingApproved:
                    result = messageGender == MessageGender.Female ? Female.Pending : Male.Pending;
                    break;
                case MeasurementStatusEnum.Approved:
                    result = messageGender == MessageGender.Female ? Female.Approved : Male.Approved;
                    break;
                case MeasurementStatusEnum.Disapproved:
                    result = messageGender == MessageGender.Female ? Female.Disaproved : Male.Disaproved;
                    break;
                default:
                    result = messageGender == MessageGender.Female ? Female.None : Male.None;
                    break;
            }

            return result;
        }

        /// <summary>
        /// The static fields are initialized once, so each i18n lookup runs a single time and every
        /// later call returns the same strings.
        /// </summary>
        private struct Male
        {
            public static string None           = "Exibir Todos".i18n();
            public static string Pending        = "Pendentes de Aprovação".i18n();
            public static string Approved       = "Aprovados".i18n();
            public static string Disaproved     = "Reprovados".i18n();
        }

        private struct Female
        {
            public static string None           = "Exibir Todas".i18n();
            /// <summary>
            /// Pending has the same text in both genders; only the approved, disapproved and
            /// show-all labels change with gender.
            /// </summary>
            public static string Pending        = "Pendentes de Aprovação".i18n();
            public static string Approved       = "Aprovadas".i18n();
            public static string Disaproved     = "Reprovadas".i18n();
        }
    }
}
