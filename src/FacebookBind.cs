/*
 * Signs the player in with Facebook, reads their id, name and optional email from the Graph API,
 * and hands the name to GamePlayController. Start initializes the SDK once, and if a previous
 * login was saved in PlayerPrefs, initcompleted calls Login. Login asks for read permissions, then
 * LoginCallback, OnLoggedIn and GetUserData run in turn. GetUserData stores the id in localid,
 * which OnEnable and Logout also use. Logged-in players can also share a store link.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;
using UnityEngine.UI;

public class FacebookBind : MonoBehaviour
{
    public static FacebookBind instance;
    public List<string> permissions;
    public Texture profilepic, rawavatar;
    public Image fbprofilepic;
    public Sprite fakesprite;

    public string localid = string.Empty;

    void Start()
    {
        // Only the first instance sets the static handle and initializes the SDK; later instances
        // do neither.
        if (instance == null)
        {
            instance = this;
            FB.Init(initcompleted, hideunityop, null);
        }  
    }

    private void OnEnable()
    {
        if (FB.IsLoggedIn)
        {
            DownloadFbImage(localid);
        }
    }

    void initcompleted()
    {
        // A player who logged in with Facebook before is signed back in on this start.
        if (PlayerPrefs.GetString("FBLoggedIn") == "true")
        {
            Login();
        }
    }

    void OnDestroy()
    {
        Debug.Log("On Destroy Operation #############");
    }

    void hideunityop(bool ishide)
    {

    }

    #region old Login

    void FacebookLogin()
    {
    }
    #endregion
    public void Logout()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
            this.localid = string.Empty;
        }
    }
    public void GetUserData(IGraphResult result)

    {
       
        Debug.Log("Result Login Data " + result.RawResult.ToString());
        // Marks a login before parsing, so a malformed reply still leaves the flag set.
        PlayerPrefs.SetString("FBLoggedIn", "true");

        var deserializedJson = Facebook.MiniJSON.Json.Deserialize(result.RawResult) as Dictionary<string, object>; 
        // Indexing the dictionary directly means a reply without id or name throws here, after the
        // login flag is already saved.
        string id = deserializedJson["id"].ToString();
        string usrName = deserializedJson["name"].ToString();
        string email = string.Empty;
        // Email is optional: any exception from the lookup is swallowed so the login continues.
        try
        {
            if (Utilities.TryGetValue(deserializedJson, "email", out email))
            {
            }
        }
        catch (Exception e)
        {
           
        }


        Debug.Log("name " + id + " , username " + usrName + "  ,   email   " + email);
        localid = id;
        DownloadFbImage(id);
        GamePlayController._instance.PlayAsFacebook(usrName);
    }

    public void DownloadFbImage(string fbid)
    {
        string imgFBurl = "https://graph.facebook.com/" + fbid + "/picture?type=large";

    }

    void OnLoggedIn()
    {
        FB.API("/me?fields=id,name,email", HttpMethod.GET, GetUserData);
    }

    void GetAllFriends()
    {
        FB.API("/me/friends?limit=5000", HttpMethod.GET, GetAllFriendsResponse);
    }

    public void GetAllFriendsResponse(IGraphResult result)
    {
        JSONObject j = new JSONObject(result.RawResult.ToString());
        JSONObject friendArray = j.GetField("data");
    }
    void LoginCallback(IResult callback)
    {
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }

    }

    public void Login()
    {
        if (FB.IsInitialized)
        {
            FB.LogInWithReadPermissions(permissions, LoginCallback);
        }
        else
        {
            // When the SDK is not ready, Login only starts initialization; initcompleted then logs
            // in only if the saved flag is true, so a first login needs another Login call.
            FB.Init(initcompleted, hideunityop, null);
        }

    }

    void SharingCallback(IResult res)
    {

    }

    public void FBShareLink()
    {
        if (FB.IsLoggedIn)
        {
            FB.ShareLink(new System.Uri("https://play.google.com/store/apps/details?id=com.example.teenpatti"), "Global Teen patti", "Hi,invited you to enjoy this gameplay .\n", null, SharingCallback);

        }
    }
}
