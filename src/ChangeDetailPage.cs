using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets the player pick a profile picture: each picture button (ImageNameHandler) sends its sprite
/// name through profileimagehandler; the page shows that picture and stores its place in the
/// avatar list as the player's avatar id, saved with the player's details on the server.
/// </summary>
public class ChangeDetailPage : ClosablePage<ChangeDetailPage>
{
	[SerializeField] private Image profileimage;

	/// <summary>
	/// Starts as an empty delegate so a tap before Start does nothing.
	/// </summary>
	public Action<string> profileimagehandler = delegate { };

	protected override void Start()
	{
		base.Start();
		profileimagehandler += ProfileImageOperation;
	}

	private void ProfileImageOperation(string spritename)
	{
		LoadResources load = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		int index = load.profiles.FindIndex(x => x != null && x.name.Equals(spritename));
		if (index < 0)
		{
			return;
		}
		profileimage.sprite = load.profiles[index];
		PlayerProfile.Instance.teenpattiserverplayer.avatarid = index;
		TeenPattiServer.instance.SendUserDetailToServer();
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
	}
}
