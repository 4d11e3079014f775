/*
 * Event data for progress reports; because it derives from CancelEventArgs, a handler can set
 * Cancel.
 */
using System.ComponentModel;

namespace EnOceanTools.Data
{
	public class MyProgressChangedEventArgs : CancelEventArgs
	{
		private readonly ProgressInfo progressInfo;

		public ProgressInfo ProgressInfo
		{
			get;
		}
	}
}
