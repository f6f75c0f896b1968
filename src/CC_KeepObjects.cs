using UnityEngine;

public class CC_KeepObjects : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Keeps this object and its children alive across scene loads, so Firebase init runs once
		// per instance.
		DontDestroyOnLoad (gameObject);
	}

	void Start (){
		FirebaseAnalytics.Init ();
	}

}
