/*
 * Holds the outcome of background work as a result object and an exception.
 */
using System;

namespace EnOceanTools.Data
{
	public class WorkerResult
	{
		private readonly object _result;
		private readonly Exception _exception;

		public static WorkerResult Null
		{
			get;
		}

		public object Result
		{
			get;
		}

		public Exception Exception
		{
			get;
		}
	}
}
