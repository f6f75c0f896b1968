/*
 * Counts taps toward opening formCheat: logo taps raise indexCheat to 3 and a fourth wraps it to
 * 0, while three further non-logo taps from 3 reach 6, open the form and reset the count.
 */
using UnityEngine;

public class CheatController : MonoBehaviour {
    private UIManager uimanager;
    public bool isLogo;
    void Start() {
        if (uimanager == null) {
            uimanager = UIManager.instance;
        }
    }

	void OnMouseDown() 
	{
        uimanager.indexChangeSound ++;
		if (isLogo) {
			if (uimanager.indexCheat < 3) {
				uimanager.indexCheat += 1;
			}

            else {
                    uimanager.indexCheat = 0;
                }

        } else {
			if(uimanager.indexCheat >= 3)
			{
				uimanager.indexCheat +=1;
			}

			if (uimanager.indexCheat == 6) {
				uimanager.formCheat.Open ();
				uimanager.indexCheat = 0;
			}
		}
	}
}
