/*
 * Untyped counterpart of IDocumentContainer<T>, returning Document as object.
 */
namespace EnOceanTools.Data
{
    public interface IDocumentContainer
    {
        object Document { get; }
    }
}
