/*
 * Wraps a second MainWindow opened in editor mode on a document container. The constructor builds
 * it from the parent window's communicator, the gateway and the document, and Show displays that
 * window and hands it back.
 */
using System.Diagnostics.CodeAnalysis;
using EnOceanTools.Data;
using Firvena.Gateway;

namespace EnOceanTools.Views
{
    [SuppressMessage("Design", "CA1001:互換性のないフィールドを保有している型", Justification = "<保留中>", Scope = "member", Target = "~F:EnOceanTools.Views.DocumentEditor.editor")]
    public class DocumentEditor
    {
        readonly MainWindow window;
        readonly MainWindow editor;
        IGateway gateway;

        /// <summary>
        /// Prepares an editor window on the given document, owned by the window that opens it.
        /// </summary>
        public DocumentEditor(MainWindow window, IGateway gateway, IDocumentContainer documentContainer)
        {
            this.window = window;
            this.gateway = gateway;
            // As Owner, the parent keeps the editor above it and closes it along with itself.
            editor = new MainWindow(window.Communicator, documentContainer, gateway, true) { Owner = window };
        }

        public MainWindow Show()
        {
            editor.Show();
            return editor;
        }
    }
}
