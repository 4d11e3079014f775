/*
 * Base for an editable document that holds its content together with an undo/redo history, a file
 * name and a change flag that subclasses define.
 */
using UndoRedo;

namespace EnOceanTools.Data
{
	public abstract class Document<T> : IDocument<T>
	{
		private string _fileName;
		private readonly T _content;
		private readonly UndoRedoHistory<T> _undoRedoHistory;

		protected Document(T content)
		{
			Content = content;
			// The history starts from the same content instance, so the initial state is the
			// document as it was created.
			UndoRedoHistory = new UndoRedoHistory<T>(content);
		}

		public string FileName
		{
			get;
			set;
		}

		public T Content
		{
			get;
		}

		public UndoRedoHistory<T> UndoRedoHistory
		{
			get;
		}

		public abstract bool HasChanges
		{
			get;
			protected set;
		}
	}
}
