/*
 * Instance finds a T in the scene on first access and caches it; with none present it logs an
 * error and returns null.
 */
using UnityEngine;
 
public class Singleton<T> : MonoBehaviour
    where T : MonoBehaviour {
 
    #region Singleton
 
    public static T Instance
	{
		get
		{
			if(instance == null)
            {
				instance = (T)FindObjectOfType(typeof(T));
				if(instance == null)
				{
					Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
				}
			}
			
			return instance;
		}
	}
	protected static T instance;
 
    #endregion
}
