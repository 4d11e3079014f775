/*
 * A memento for undo/redo that keeps a list of IMemento<TTarget> and a list of strings, and
 * reports its progress through ProgressInfo, ProgressChanged and Completed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using UndoRedo;

namespace EnOceanTools.Data
{
	[Serializable]
	public partial class TimeConsumingMemento<TTarget> : IHaveProgressInfo, IMemento<TTarget>
	{
		private readonly List<IMemento<TTarget>> mementos;
		private readonly List<string> infos;
		private Action RestoreCompleted;
		private ProgressInfo progressInfo;
		private ProgressChangedHandler progressChanged;

		public event Action Completed;

		public int Size
		{
			get;
		}

		public ProgressInfo ProgressInfo
		{
			get;
			// The private setter means only this class can replace the reported progress.
			private set;
		}

		public event ProgressChangedHandler ProgressChanged;	
	}
}
