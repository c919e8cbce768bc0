/*
 * Predicate delegate that takes one T and returns a bool.
 */
namespace Manage
{
    public delegate bool Filtering<T>(T t);
}
