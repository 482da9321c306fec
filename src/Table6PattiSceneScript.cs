/*
 * Deals a new six-card hand through the table manager each time this object becomes enabled.
 */
using UnityEngine;

public class Table6PattiSceneScript : MonoBehaviour {

    void OnEnable()
    {
        Table6PattiGamePlayManagerScript.instance.distributeCards();
    }
}
