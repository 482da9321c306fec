/*
 * Inbox page that wires its close and Facebook login buttons in Start to handlers with empty
 * bodies, so clicking either does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class InboxPage : TargetBaseViewer<InboxPage>
{
    [SerializeField]
    private Button closebtn;

    [SerializeField]
    private Button facebookLoginbtn;
    

	// Use this for initialization
	void Start () {
        closebtn.onClick.AddListener(CloseOperation);

        facebookLoginbtn.onClick.AddListener(FacebookLoginOperation);

    }

    private void CloseOperation()
    {
    }

    private void FacebookLoginOperation()
    {
    }
}
