/*
 * Wraps a typed document so that code can reach it either typed or, through the non-generic
 * interface, as a plain object.
 */
namespace EnOceanTools.Data.Generic
{
	public class DocumentContainer<T> : IDocumentContainer<T>, IDocumentContainer
	{
		private readonly IDocument<T> document;

		public DocumentContainer(IDocument<T> document)
		{
			Document = document;
		}

		public IDocument<T> Document
		{
			get;
		}

		object IDocumentContainer.Document
		{
			// Returns the same instance as the typed property, only as object.
			get { return Document; }
		}
	}
}
