/*
 * Supplies one shared edit target, created in the static constructor, that the main window uses
 * when the selected tab has no editing target of its own. This keeps the edit commands from
 * needing a null check.
 */
using System.CodeDom.Compiler;
using EnOceanTools.Views;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace EnOceanTools.Views
{
    public class NullEditingTarget : IEditingTarget
    {
        private static NullEditingTarget instance;
        public static NullEditingTarget Instance { get; }
        public bool CanUndo { get; }
        public bool CanRedo { get; }
        public bool CanCopy { get; }
        public bool CanPaste { get; }
        public bool CanCut { get; }
        public bool CanDelete { get; }

        static NullEditingTarget()
        {
            Instance = new NullEditingTarget();
        }

        // The null object: every Can* stays false and the actions do nothing.
        public void Undo() { }
        public void Redo() { }
        public void Copy() { }
        public void Paste() { }
        public void Cut() { }
        public void Delete() { }
    }
}
