/*
 * Generic container exposing a typed IDocument<T> through its Document property.
 */
namespace EnOceanTools.Data.Generic
{
    public interface IDocumentContainer<T>
    {
        IDocument<T> Document { get; }
    }
}
