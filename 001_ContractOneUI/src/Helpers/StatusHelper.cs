/*
 * Turns a measurement, contract or approval-flow status into the translated caption for a status
 * filter. Each public overload hands its enum to one private method. That method looks up the
 * enum's member name in a case-insensitive table of masculine and feminine plurals and picks one
 * form by gender. The chosen text, or the raw name when the table has no entry, then goes through
 * the UI translation.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// The caption of the status filter the approval screens show above their lists ("Aprovados",
    /// "Reprovadas"...), in the gender of the documents listed.
    /// </summary>
    public static class StatusHelper
    {
        public enum MessageGender
        {
            Male,
            Female,
            /// <summary>
            /// Feminile has the same value as Female, so either one selects the feminine form.
            /// </summary>
            Feminile = Female
        }

        public static class StatusFilterDescription
        {
            /// <summary>Masculine and feminine plural of each status, by the status' name.</summary>
            private static readonly Dictionary<string, string[]> Descriptions = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                ["None"] = new[] { "Todos", "Todas" },
                ["NONE"] = new[] { "Todos", "Todas" },
                ["Pending"] = new[] { "Pendentes", "Pendentes" },
                ["Pendding"] = new[] { "Pendentes", "Pendentes" },
                ["Pendent"] = new[] { "Pendentes", "Pendentes" },
                ["PengingSeq"] = new[] { "Pendentes", "Pendentes" },
                ["PendingApproval"] = new[] { "Pendentes", "Pendentes" },
                ["PendingApproved"] = new[] { "Pendentes", "Pendentes" },
                ["PendingDocument"] = new[] { "Pendentes de documento", "Pendentes de documento" },
                ["CorrectionRequest"] = new[] { "Em correção", "Em correção" },
                ["PendingCorrection"] = new[] { "Em correção", "Em correção" },
                ["Approve"] = new[] { "Aprovados", "Aprovadas" },
                ["Approved"] = new[] { "Aprovados", "Aprovadas" },
                ["Disaprove"] = new[] { "Reprovados", "Reprovadas" },
                ["Disapproved"] = new[] { "Reprovados", "Reprovadas" },
                ["Cancel"] = new[] { "Cancelados", "Canceladas" },
                ["Canceled"] = new[] { "Cancelados", "Canceladas" },
                ["Active"] = new[] { "Ativos", "Ativas" },
                ["Closed"] = new[] { "Encerrados", "Encerradas" },
                ["Blocked"] = new[] { "Bloqueados", "Bloqueadas" },
                ["PaymentProvisioned"] = new[] { "Provisionados", "Provisionadas" },
                ["Disagreement"] = new[] { "Distratados", "Distratadas" },
                ["BillingAllowed"] = new[] { "Liberados para faturamento", "Liberadas para faturamento" },
                ["PreliminaryMeasurment"] = new[] { "Preliminares", "Preliminares" },
                ["WaitingRelease"] = new[] { "Aguardando liberação", "Aguardando liberação" },
            };

            /// <summary>
            /// When no gender is passed, the masculine form is used. For example, Approved gives
            /// "Aprovados".
            /// </summary>
            public static string GetDescriptionByStatus(MeasurementStatusEnum status, MessageGender gender = MessageGender.Male) => Describe(status, gender);

            public static string GetDescriptionByStatus(ContractStatusEnum status, MessageGender gender = MessageGender.Male) => Describe(status, gender);

            public static string GetDescriptionByStatus(ApprovalFlowStatusEnum status, MessageGender gender = MessageGender.Male) => Describe(status, gender);

            /// <summary>
            /// The boxed Enum parameter lets the three overloads share one lookup, because keys are
            /// matched by member name only and not by enum type.
            /// </summary>
            private static string Describe(Enum status, MessageGender gender)
            {
                // A value with no named member turns into its number, which never matches a key.
                var name = status.ToString();
                // Index 1 holds the feminine form, and any other gender takes index 0. For
                // example, Approved with Female gives "Aprovadas", while an unknown name is passed
                // through unchanged.
                var text = Descriptions.TryGetValue(name, out var words) ? words[gender == MessageGender.Female ? 1 : 0] : name;
                // Both the table text and the fallback name are translated, so an unmapped status
                // still goes through the language lookup.
                return LanguageExtensionUI.Translate(text);
            }
        }
    }
}
