using System;
using System.Collections.Generic;

namespace UndoRedo
{
	[Serializable]
	public class CompoundMemento<T> : IMemento<T>
	{
		/// <summary>
		/// A group of mementos that is undone or redone as one step.
		/// </summary>
		private List<IMemento<T>> mementos;

		public int Size { get; }
	
		public IMemento<T> Apply(T target) { return null; }
}
}
