using UnityEngine;

public class CheckLose : MonoBehaviour {

    public static CheckLose instance;
	void Start () {
       // The first instance persists across scenes, and later copies destroy themselves.
       if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
                Destroy(this.gameObject);
        }
	}
    void OnDisable()
    {
        // Resets the counter only when the kept instance is disabled for a reason other than a
        // level load; a duplicate destroying itself leaves it alone.
        if (this == instance && Application.isLoadingLevel == false)
        {
            PlayerPrefs.SetInt("countmatchlose", 0);
        }
    }
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("countmatchlose", 0);
    }
}
