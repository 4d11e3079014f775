/*
 * Typed document: its content, an undo/redo history over T, and a change flag.
 */
using UndoRedo;

namespace EnOceanTools.Data
{
    public interface IDocument<T>
    {
        T Content { get; }
        UndoRedoHistory<T> UndoRedoHistory { get; }
        bool HasChanges { get; }
    }
}
