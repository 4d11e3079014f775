
/*
 * An immutable progress report: a label for the work, a label for the current step and a
 * percentage.
 */
namespace EnOceanTools.Data
{
	public class ProgressInfo
	{
		public static readonly ProgressInfo Empty;
		private readonly string _workLabel;
		private readonly string _progressLabel;
		private readonly int _percentage;

		public ProgressInfo(string workLabel, string progressLabel, int percentage)
		{
			WorkLabel = workLabel;
			ProgressLabel = progressLabel;
			// The percentage is stored as given, with no clamping to 0 through 100.
			Percentage = percentage;
		}

		public string WorkLabel
		{
			get;
		}

		public string ProgressLabel
		{
			get;
		}

		public int Percentage
		{
			get;
		}
	}
}
