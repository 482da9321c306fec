// Stand-in for Stan's Assets' SA.Common.Pattern.Singleton<T> (used by the Android Native plugin):
// a MonoBehaviour singleton. Instance is the live T in the scene, else a new GameObject named
// after T carrying one, kept across scene loads.
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    T[] found = FindObjectsOfType<T>();
                    instance = found.Length > 0 ? found[0] : new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }
    }
}
