/*
 * Target of the edit commands: each of Undo, Redo, Copy, Paste, Cut and Delete has a matching Can*
 * property.
 */
namespace EnOceanTools
{
    public interface IEditingTarget
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool CanCopy { get; }
        bool CanPaste { get; }
        bool CanCut { get; }
        bool CanDelete { get; }

        void Undo();
        void Redo();
        void Copy();
        void Paste();
        void Cut();
        void Delete();
    }
}
