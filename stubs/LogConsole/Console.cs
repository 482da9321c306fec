// Stand-in for the in-game log console asset's `Console` MonoBehaviour (it shows the log on
// screen while enabled; the game only switches `enabled`). Being a global-namespace type it hides
// System.Console for code that references this library: write System.Console there.
using UnityEngine;

public class Console : MonoBehaviour
{
}
