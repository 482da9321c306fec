using UnityEngine;

/// <summary>
/// One shared instance of a component. The first instance to wake up becomes Instance; asking for
/// Instance before any exists finds the one in the scene or creates it on a new GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so it is looked up or created again.
			if (instance == null)
			{
				T[] found = FindObjectsOfType<T>();
				if (found != null && found.Length > 0)
				{
					instance = found[0];
				}
				else
				{
					GameObject go = new GameObject(typeof(T).Name);
					instance = go.AddComponent<T>();
				}
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		if (instance == null)
		{
			instance = this as T;
		}
	}
}
