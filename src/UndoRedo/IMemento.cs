/*
 * Apply acts on a target and returns another memento of the same type.
 */
namespace UndoRedo
{
    public interface IMemento<T>
    {
        IMemento<T> Apply(T target);
    }
}
