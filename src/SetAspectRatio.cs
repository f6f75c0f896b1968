/*
 * Keeps a single instance, and at Start maps the camera's aspect ratio, rounded to two decimals,
 * to a screen index from 1 to 5 stored in indexScreen.
 */
using UnityEngine;

public class SetAspectRatio : MonoBehaviour
{
	public static SetAspectRatio current;
	public Camera cam;
	public string screenRatio;
	public int indexScreen;
	void Awake()
	{
		if(current == null)
			current = this;
		else if (this !=current)
		{
			// A later copy destroys its whole GameObject, not just this component.
			Destroy(this.gameObject);
		}
	}
	// Use this for initialization
	void Start ()
	{
		setWindowAspectRatio ();
	}

	///set window aspect ration
	public int setWindowAspectRatio()
	{
		float currentRatio = cam.aspect;
		string sr = currentRatio.ToString ("F2", System.Globalization.CultureInfo.InvariantCulture);
		// Comparing rounded text avoids float equality: 16/9, about 1.7778, gives "1.78" and index
		// 4, and unlisted ratios also fall back to 4.
		screenRatio = sr.Substring (0, 4);
		Debug.Log (screenRatio);
		switch (screenRatio)
		{
		case "1.33":
			Debug.Log ("4:3");

			indexScreen = 1;

			break;
		case "1.50":
			Debug.Log ("3:2");

			indexScreen = 2;

			break;
		case "1.60":
			Debug.Log ("16:10");

			indexScreen = 3;

			break;
		case "1.78":
			Debug.Log ("16:9");
			indexScreen = 4;

			break;
		case "2.00":
		case "2.11":
		case "2.05":
			indexScreen = 5;
			break;
		default:

			indexScreen = 4;

			break;
		}
		return indexScreen;

	}

}
