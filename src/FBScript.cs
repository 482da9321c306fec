/*
 * Drives the Facebook UI. Login is forwarded to FacebookBind, and the login state switches between
 * the logged-in and logged-out dialogs. UpdateFBGameSettings downloads the stored user's large
 * profile picture from the Facebook Graph API and applies it, with the stored name, to the
 * settings and dialog images. The class can also clear all PlayerPrefs and log the saved money
 * value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FBScript : MonoBehaviour
{
	public static FBScript _instance;
	public GameObject DialogLoggedIn;
	public GameObject DialogLoggedOut;
	public GameObject DialogUsername;
	public GameObject DialogUsernameSettingBar;

	public Image DialogProfilePic;
	public Image DialogProfilePicSettingBar;
	[HideInInspector]
	public Text UserName;
	public GameObject ScoreScrollList;

	public GameObject ScoreEntryPanel;
	List<object> scoresList = null;

	public bool isLoggedIn;
	string id;

	void Awake()
	{
		_instance = this;
	}

	public void DeletePlayerPrefs()
	{
		// Erases every PlayerPrefs key, including the stored Facebook ID and name and the daily
		// reward timer state.
		PlayerPrefs.DeleteAll ();
	}

	void SetInit ()
	{
	}

	void OnHideUnity (bool isGameShown)
	{
	}


	public void FBlogin ()
	{
		FacebookBind.instance.Login ();
	}



	void DealWithFBMenus (bool isLoggedIn)
	{
		if (isLoggedIn) {
			DialogLoggedIn.SetActive (true);
			DialogLoggedOut.SetActive (false);
		} else {
			DialogLoggedIn.SetActive (false);
			DialogLoggedOut.SetActive (true);
		}
	}
		


	//we are going to show player info for every one
	public void StartShowingPlayerInfo (string FBID , string FBUserName , int photonPlayerID)
	{
		StartCoroutine (DisplayUserInfoForEveryOne(FBID, FBUserName , photonPlayerID ));
	}

	IEnumerator DisplayUserInfoForEveryOne(string FBID , string FBUserName , int photonPlayerID)
	{
		//for profile picture
		WWW wwwFB = new WWW ("http://graph.facebook.com/" + FBID + "/picture?type=large");
		yield return wwwFB;
	}

	/// <summary>
	/// This function is called to udpate the setting game settings
	/// </summary>
	public IEnumerator UpdateFBGameSettings ()
	{
		WWW wwwFB = new WWW ("http://graph.facebook.com/" + PlayerPrefs.GetString ("FBUserID") + "/picture?type=large");
		// Yielding the WWW object suspends the coroutine until the download finishes, so the
		// texture used below is ready.
		yield return wwwFB;


		// Each sprite takes a fixed 200 by 200 pixel region from the texture's lower-left corner,
		// with its pivot at (0,0).
		UIManager._instance.ChangePicParent.transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = Sprite.Create (wwwFB.texture, new Rect (0, 0, 200, 200), new Vector2 ());
		UIManager._instance.ChangeNameParent.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetString ("MyFBName");
		UIManager._instance.UpdateListOfNameAndPics ();

		// Resets the tint to opaque white so the downloaded picture shows unaltered.
		DialogProfilePic.color = new Color (1, 1, 1, 1);
		DialogProfilePic.sprite = Sprite.Create (wwwFB.texture, new Rect (0, 0, 200, 200), new Vector2 ());
		DialogProfilePicSettingBar.sprite = Sprite.Create (wwwFB.texture, new Rect (0, 0, 200, 200), new Vector2 ());
	}

	public void QueryScores()
	{
	}


	public void SetScores()
	{
		MyDebug.Log (PlayerPrefs.GetInt ("MyMoney") + string.Empty);
	}
}
