/*
 * Holds an array of player panels; Start and findWinner are both empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class _findWinner : MonoBehaviour
{
    public GameObject[] PlayerPanel;

    void Start()
    {
        
    }

    public void findWinner()
    {
        
    }
}
