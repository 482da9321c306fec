using System.Collections.Generic;
using UnityEngine;
namespace TEENPATTI
{
    /// <summary>
    /// Contract for an indexed card group that is built from a list of StandardCard.
    /// </summary>
    public interface ICardGroup
    {
        int GroupIndex { get; }
        void CreateGroup(List<StandardCard> cards);
    }
}
