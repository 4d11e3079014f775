/*
 * An immutable snapshot of transmit, receive and error counts; callers replace the whole instance
 * to change a count.
 */
namespace EnOceanTools.Communication
{
	public sealed class CommCounters
	{
		private readonly int tx;
		private readonly int rx;
		private readonly int err;

		public CommCounters(int tx, int rx, int err)
		{
			Tx = tx;
			Rx = rx;
			Err = err;
		}

		public int Tx
		{
			get;
		}

		public int Rx
		{
			get;
		}

		public int Err
		{
			get;
		}
	}
}
