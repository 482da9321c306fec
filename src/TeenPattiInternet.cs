using UnityEngine;

/// <summary>
/// Tells the lobby whether the device can reach the network: isinternetavailable follows
/// Application.internetReachability, checked when it wakes up and every second after.
/// </summary>
public class TeenPattiInternet : MonoBehaviour
{
	public static TeenPattiInternet instance;

	public bool isinternetavailable;

	void Awake()
	{
		instance = this;
		CheckInternet();
	}

	void Start()
	{
		InvokeRepeating("CheckInternet", 1f, 1f);
	}

	void CheckInternet()
	{
		isinternetavailable = Application.internetReachability != NetworkReachability.NotReachable;
	}
}
