using System.Collections.Generic;
namespace TEENPATTI
{
    /// <summary>
    /// Contract that returns any sequence as a List, with the element type chosen on each call.
    /// </summary>
    public interface IShuffler
    {
        List<TObject> Shuffle<TObject>(IEnumerable<TObject> target);
    }
}
