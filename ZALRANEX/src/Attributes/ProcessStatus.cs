/*
 * Carries a keyed text message with current and total counts.
 */
namespace ZALRANEX.Attributes
{
    public class ProcessStatus
    {
        public string? Key { get; set; }

        public string? Text { get; set; }

        public int Current { get; set; }

        public int TotalCount { get; set; }
    }
}
