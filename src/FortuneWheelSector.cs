/*
 * Serializable data for one wheel sector. Range limits Probability to 0–100 only in the Inspector,
 * and RewardCallback is a UnityEvent that can be wired there.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class FortuneWheelSector
{
    [Tooltip("Value of reward")]
    public int RewardValue = 100;

    [Tooltip("Chance that this sector will be randomly selected")]
    [Range(0, 100)]
    public int Probability = 100;

    [Tooltip("Text object where value will be placed (not required)")]
    public GameObject ValueTextObject;

    [Tooltip("Method that will be invoked if this sector will be randomly selected")]
    public UnityEvent RewardCallback;
}
