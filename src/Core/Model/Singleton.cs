using UnityEngine;

namespace Core.Model
{
		public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
		{
				static private T	_instance;

				static private object		_lock = new object ();
				static private bool			applicationIsQuitting = false;
	 
				public Singleton() 
				{
				}

				static public T Instance { 
						get { 
								lock (_lock) { 
										if (_instance == null) { 
#if UNITY_EDITOR
												_instance = (T)FindObjectOfType (typeof(T)); 
#else
												_instance = (T)FindObjectOfType (typeof(T));
#endif
										
												if (FindObjectsOfType (typeof(T)).Length > 1) { 
														return _instance;
												} 
										
												if (_instance == null) { 
														var singleton = new GameObject (); 
														_instance = singleton.AddComponent<T> ();
														singleton.name = "(singleton) " + typeof(T).ToString ();
														DontDestroyOnLoad (singleton);
												}
										} 
						
										return _instance; 
								} 
						} 
				}

				public void OnDestroy ()
				{
						applicationIsQuitting = true;
				}
		}
}
