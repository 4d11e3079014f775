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

		public CompoundMemento(IEnumerable<IMemento<T>> mementos)
		{
			this.mementos = new List<IMemento<T>>(mementos);
			Size = this.mementos.Count;
		}

		/// <summary>
		/// Applies the mementos in reverse order; the result holds their inverses.
		/// </summary>
		public IMemento<T> Apply(T target)
		{
			var inverse = new List<IMemento<T>>();
			for (int i = mementos.Count - 1; i >= 0; i--)
			{
				inverse.Add(mementos[i].Apply(target));
			}
			return new CompoundMemento<T>(inverse);
		}
	}
}
