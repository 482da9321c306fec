/*
 * An empty page type; all behaviour comes from its base viewer.
 */
using UnityEngine;

public class NotEnoughPage : TargetBaseViewer<NotEnoughPage> {
	public NotEnoughPage()
	{
	}
}
