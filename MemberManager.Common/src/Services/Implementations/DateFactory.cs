using MemberManager.Common.Extensions;

namespace MemberManager.Common.Services.Implementations
{
    public static class DateFactory
    {
        /// <summary>
        ///     Get the current pay period date in a DateOnly format (i.e. returns an
        ///     input of 3:59pm 8/29/2024 as 7/1/2024)
        /// </summary>
        public static DateOnly GetCurrentPayPeriodDateOnly()
        {
            // Uses local time, so the result depends on the server time zone near midnight on the
            // first of a month.
            DateOnly actualCurrentDate = DateOnly.FromDateTime(DateTime.Now);
            DateOnly firstOfCurrentMonth = actualCurrentDate.ToFirstOfMonth();

            // Steps back one whole month, so 8/29/2024 gives 7/1/2024 and 1/15/2025 gives
            // 12/1/2024.
            return firstOfCurrentMonth.AddMonths(-1);
        }
    }
}
