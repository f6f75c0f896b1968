/*
 * Loading screen that, when isLoadingScene is set, waits one second and then loads the Menu scene
 * asynchronously, checking once per frame until the load is done; with the flag off, Open only
 * shows the form.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FormLoadingGame : FormBase {

    public bool isLoadingScene;
    public string nameSceneWantLoad;

    public override void Open()
    {
        base.Open();



        if (isLoadingScene)
        {
            StartCoroutine(loadAsync("Menu"));
        }

    }



    IEnumerator loadAsync(string levelName)
    {

        yield return new WaitForSeconds(1f);

        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);


        

        while (!operation.isDone)
        {
            float progress = (int)Mathf.Clamp01(operation.progress / 0.9f);
         

            yield return operation.isDone;
        }
    }

    public override void Close()
    {
        
        
        base.Close();

    }

}
