/*
 * Holds the undo and redo history of one subject. The constructor creates separate undo and redo
 * stacks of equal capacity, 100 unless another value is given, and turns redo support on.
 */
using System;

namespace UndoRedo
{
	[Serializable]
	public class UndoRedoHistory<T>
	{
		private bool supportRedo;
		private bool inUndoRedo;
		[NonSerialized]
		private CompoundMemento<T> compoundMemento;
		protected T subject;
		protected RoundStack<IMemento<T>> undoStack;
		protected RoundStack<IMemento<T>> redoStack;

		public bool InUndoRedo { get; }
		public int UndoCount { get; }
		public int RedoCount { get; }
		public bool SupportRedo { get; set; }
		public bool CanUndo { get; }
		public bool CanRedo { get; }

		public UndoRedoHistory(T subject, int capacity = 100)
		{
			this.subject = subject;
			undoStack = new RoundStack<IMemento<T>>(capacity);
			redoStack = new RoundStack<IMemento<T>>(capacity);
			SupportRedo = true;
		}
	}
}
