using UnityEngine;
using UnityEngine.UI;

namespace TEENPATTI
{
    /// <summary>
    /// Contract exposing a card's index and its UI LayoutElement.
    /// </summary>
    public interface ICardIndex
    {
        int Index { get; }
        LayoutElement CardLayoutElement { get; }
    }
}
