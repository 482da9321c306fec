/*
 * Six-card gameplay viewer that adds no members to its base.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using PlayerIOClient;


public class GamePlaySixCard : TargetBaseViewer<GamePlaySixCard>
{
}
