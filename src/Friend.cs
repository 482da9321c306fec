/*
 * Plain holder pairing a friend's name with an id, both strings.
 */
using UnityEngine;

public class Friend
{
    public string friendname;
    public string friendid;
}
