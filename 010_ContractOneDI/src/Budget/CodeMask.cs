/*
 * Works with dotted hierarchical codes checked against a mask such as "00.000.00", where the
 * length of each segment fixes the digit count at that level. GenerateCode derives the next
 * sibling code from the last one. The Validate methods compare segment counts or segment lengths
 * between a code and the mask. GetLevel counts segments. All parsing is a plain Split on '.'.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using System;

namespace ContractOne.DI.Budget
{
    public class CodeMask
    {
        /// <summary>
        /// For mask "00.000", last "01.004" and parent "01", the width is 3 (from mask segment 1).
        /// The last segment 4 plus 1 gives "005", and the result is "01.005". If the parent is as
        /// long as the mask or longer, an empty string is returned.
        /// </summary>
        public static string GenerateCode(string maskPattern, string codeLast, string codeParent)
        {
            var code = "";
            string[] m = maskPattern.Split('.');
            string[] l = codeLast.Split('.');
            int lenghtLast = 0;

            if ((l.Length > 0) && (codeParent.Length < maskPattern.Length))
            {
                string lastCodeLevel = string.Empty;
                lenghtLast = m[l.Length - 1].Length;
                // Convert.ToInt32 throws FormatException on a non-numeric last segment, including
                // an empty codeLast.
                lastCodeLevel = (Convert.ToInt32(l[l.Length - 1]) + 1).ToString();

                // On overflow, for example "99" becoming "100" in a two-digit segment, code stays
                // empty, and the parent prefix below is not added.
                if (!(lastCodeLevel.ToString().Length > lenghtLast))
                    code = lastCodeLevel.PadLeft(lenghtLast, '0');

                if (!string.IsNullOrEmpty(codeParent) && code.Length > 0)
                    code = codeParent + "." + code;
            }

            return code;
        }

        /// <summary>
        /// Counts segments only, with no check on their lengths. For example, "01.002" against
        /// "00.000.00" gives true (2 equals 3 minus 1).
        /// </summary>
        public static bool ValidateAnalyticalBudget(string maskPattern, string codeTask)
        {
            string[] m = maskPattern.Split('.');
            string[] t = codeTask.Split('.');

            if (t.Length == (m.Length - 1))
                return true;

            return false;
        }

        /// <summary>
        /// True when the code has exactly as many segments as the mask, whatever their lengths.
        /// </summary>
        public static bool ValidateAnalyticalTask(string maskPattern, string codeTask)
        {
            string[] m = maskPattern.Split('.');
            string[] t = codeTask.Split('.');

            if (t.Length == m.Length)
                return true;

            return false;
        }

        /// <summary>
        /// Compares the task's segment at the parent's last index with the mask's segment at that
        /// index. With mask "00.000", parent "01" and task "01.005", index 0 compares "00" with
        /// "01", both of length 2, so the result is true.
        /// </summary>
        public static bool ValidateCode(string maskPattern, string codeParent, string codeTask)
        {
            string[] m = maskPattern.Split('.');
            string[] t = codeTask.Split('.');
            string[] p = codeParent.Split('.');

            if (codeTask.Length > codeParent.Length)
            {
                int lenghtMask = m[p.Length - 1].Length;
                int lenghtTask = 0;

                lenghtTask = t[p.Length - 1].Length;

                if (lenghtMask == lenghtTask)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the task's segments from last to first and requires each to match the mask
        /// segment's length. "01.05" against "00.000" fails on the second segment (2 against 3). A
        /// code with more segments than the mask fails at once.
        /// </summary>
        public static bool ValidateCode(string maskPattern, string codeTask)
        {
            string[] m = maskPattern.Split('.');
            string[] t = codeTask.Split('.');

            if (m.Length >= t.Length)
            {
                for (int i = t.Length; i > 0; i--)
                {
                    if (m[i - 1].Length != t[i - 1].Length)
                        return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        //Retorna o nivel da tarefa
        public static int GetLevel(string codeTask)
        {
            // Split always yields at least one element, so "01.005" is level 2 and an empty string
            // is level 1.
            string[] t = codeTask.Split('.');

            return t.Length;
        }
    }
}
