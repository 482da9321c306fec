/*
 * Asset holding the sprite frame lists that the animated effect components read.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloatingObject : ScriptableObject
{
    public List<Sprite> sprites;
    public List<Sprite> winnereffect;
    public List<Sprite> turneffect;
    public List<Sprite> shoeseffect;
}
