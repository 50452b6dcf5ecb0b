/*
 * String sets for pre-apprentice file statuses and for training, physical assessment and screening
 * results, each nested class pairing its constants with an AllValues array. Only FileStatus has
 * logic, through IsClosedState. The arrays are expression-bodied properties, so each read builds a
 * new array, and a change a caller makes to one array affects no other reader.
 */
using System;
using System.Linq;

namespace MemberManager.Common;

public static class PreApprenticeFileConstants
{
    public static class FileStatus
    {
        public const string InProgress = "In Progress";
        public const string Completed = "Completed";
        public const string Rejected = "Rejected";
        public const string Lapsed = "Lapsed";

        public static string[] AllValues =>
            [
                InProgress,
                Completed,
                Rejected,
                Lapsed
            ];

        /// <summary>
        /// Every status except InProgress is listed, so a valid status is closed exactly when it is
        /// not InProgress.
        /// </summary>
        public static string[] ClosedStates =>
            [
                Completed,
                Rejected,
                Lapsed
            ];

        /// <summary>
        /// Checks run in order: blank input throws ArgumentNullException, a string outside
        /// AllValues throws ArgumentOutOfRangeException, and only then is ClosedStates consulted.
        /// Matching is exact and case-sensitive, so "Lapsed" returns true, "In Progress" returns
        /// false, and "lapsed" throws.
        /// </summary>
        public static bool IsClosedState(string fileStatus)
        {
            if (string.IsNullOrWhiteSpace(fileStatus))
            {
                throw new ArgumentNullException(nameof(fileStatus));
            }

            if (!AllValues.Contains(fileStatus))
            {
                throw new ArgumentOutOfRangeException(nameof(fileStatus));
            }
            return ClosedStates.Contains(fileStatus);
        }
    }

    public static class ArisTrainingResult
    {
        public const string Fail = "Fail";
        public const string FailRewrite = "Fail-Rewrite";
        public const string Pass = "Pass";
        public const string PassProbationary = "Pass-Probationary";

        public static string[] AllValues =>
            [
                Fail,
                FailRewrite,
                Pass,
                PassProbationary
            ];
    }

    public static class WorksmartTrainingResult
    {
        public const string Fail = "Fail";
        public const string HonourStudent = "Honour Student";
        public const string Pass = "Pass";
        /// <summary>
        /// Worksmart uses "Probationary Pass" where ArisTrainingResult uses "Pass-Probationary".
        /// "Fail" and "Pass" recur across the result classes, so a bare value does not identify
        /// which kind of result it belongs to.
        /// </summary>
        public const string PassProbationary = "Probationary Pass";
        public const string FutureRepeat = "Future Repeat";

        public static string[] AllValues =>
            [
                Fail,
                FutureRepeat,
                HonourStudent,
                Pass,
                PassProbationary
            ];
    }

    public static class PhysicalAssessmentResult
    {
        public const string Fail = "Fail";
        public const string Pass = "Pass";
        public const string PassWithConditions = "Pass w/ Conditions";
        public static string[] AllValues => [
            Fail,
            Pass,
            PassWithConditions
        ];
    }
    public static class DrugAndAlcoholScreeningResult
    {
        public const string Fail = "Fail";
        public const string Pass = "Pass";
        public const string ProvisionalPass = "Provisional Pass";
        public static string[] AllValues => [
            Fail,
            Pass,
            ProvisionalPass
        ];
    }
}
