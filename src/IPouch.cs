/*
 * Contract for a typed store that is incremented, decremented and tagged with a POUCHTYPE.
 */
using System.Collections;
using UnityEngine;
public interface IPouch<T>
{
    void Increment(T t);
    void Decrement(T t);
    POUCHTYPE GetPouchType { get; }
    T GetPouch { get; }
    IEnumerable getAll { get; }
}
