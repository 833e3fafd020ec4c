/*
 * Loading screen that asynchronously loads the scene named in the static changeSceneName and shows
 * its progress, from 0 to 1, in a tk2d text mesh each frame.
 */
using UnityEngine;
using System.Collections;

public class changeScene : MonoBehaviour
{
    public static string changeSceneName = "sad";

    public tk2dTextMesh text;
    // Use this for initialization  
    void Start()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        async=Application.LoadLevelAsync(changeSceneName);
        
       yield return async;
    }

    // Update is called once per frame  
    void Update()
    {
        text.text = string.Empty + async.progress;
        text.Commit();
    }
    private AsyncOperation async;
}
