/*
 * Loading screen that removes the current LoadSceneManager object and, after a two-second pause,
 * loads the GamePlay scene asynchronously while showing a percentage and a fill bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FormLoading : FormBase {

    public Text txtpercent; 
    public Image loadingbar;
    public override void Open()
    {
        base.Open(); 
        if (LoadSceneManager.current != null)
        {
            LoadSceneManager.current.DestroyObj();
        }

        StartCoroutine(loadAsync("GamePlay"));
	}



    IEnumerator loadAsync(string levelName)
    {

        yield return new WaitForSeconds(2f);
        loadingbar.fillAmount = 0;
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);


        float progress = 0f;

        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before scene activation, so the value is
            // rescaled: 0.45 becomes 0.5 and shows "50%".
            progress = Mathf.Clamp01 (operation.progress / 0.9f);
            txtpercent.text = string.Empty + (int)(progress * 100) + "%";
            loadingbar.fillAmount = progress;
            // Yielding a bool waits one frame before the next check.
            yield return operation.isDone;
        }
    }
}
