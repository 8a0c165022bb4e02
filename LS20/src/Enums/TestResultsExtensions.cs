/*
 * Turns a TestResults value into display text, mapping each of the four named results to a fixed
 * label.
 */
namespace LS20.Enums
{
    public static class TestResultsExtensions
    {
        public static string ToFriendlyString(this TestResults me)
        {
            switch (me)
            {
                case TestResults.NotRan:
                    return @"Not Ran";
                case TestResults.Passed:
                    return @"Passed";
                case TestResults.Failed:
                    return @"Failed";
                case TestResults.UnableToCalculateResult:
                    return @"Unable to Calculate Result";
                // Any other value, such as an integer cast to the enum, yields "Unknown".
                default:
                    return "Unknown";
            }
        }
    }
}
