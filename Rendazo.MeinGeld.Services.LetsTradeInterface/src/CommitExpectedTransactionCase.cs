/*
 * Lists each pairing of a booking kind (simple, splitted or rebooking) with single or multiple
 * expected items of a kind, giving 3 × 2 × 3 = 18 cases.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface {
    /// <summary>
    /// No member has an explicit value, so the members number 0 to 17 in declaration order;
    /// inserting or reordering members shifts those numbers.
    /// </summary>
    public enum CommitExpectedTransactionCase {
        SimpleBookingSingleSimpleExpected,
        SimpleBookingSingleSplittedExpected,
        SimpleBookingSingleRebookingExpected,
        SimpleBookingMultipleSimpleExpected,
        SimpleBookingMultipleSplittedExpected,
        SimpleBookingMultipleRebookingExpected,
        /// <summary>
        /// The splitted-booking cases begin here, at value 6.
        /// </summary>
        SplittedBookingSingleSimpleExpected,
        SplittedBookingSingleSplittedExpected,
        SplittedBookingSingleRebookingExpected,
        SplittedBookingMultipleSimpleExpected,
        SplittedBookingMultipleSplittedExpected,
        SplittedBookingMultipleRebookingExpected,
        /// <summary>
        /// The rebooking cases begin here, at value 12.
        /// </summary>
        RebookingBookingSingleSimpleExpected,
        RebookingBookingSingleSplittedExpected,
        RebookingBookingSingleRebookingExpected,
        RebookingBookingMultipleSimpleExpected,
        RebookingBookingMultipleSplittedExpected,
        RebookingBookingMultipleRebookingExpected,
    }
}
