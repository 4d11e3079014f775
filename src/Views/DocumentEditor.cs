using System.Diagnostics.CodeAnalysis;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "<保留中>", Scope = "member", Target = "~F:EnOceanTools.Views.DocumentEditor.editor")]
    public class DocumentEditor
    {
        /// <summary>
        /// window and editor are both MainWindow instances, one hosting the other for editing.
        /// </summary>
        readonly MainWindow window;
        readonly MainWindow editor;
        IGateway gateway;
    }
}
