// Stand-in for an asset's example script GameControllerExample (the game only declares a field of
// this type).
using UnityEngine;

public class GameControllerExample : MonoBehaviour
{
}
