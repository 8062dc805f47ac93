/*
 * LoadLevel starts a coroutine that loads a scene by build index in the background, shows
 * loadingSpot, and updates the slider each frame until the load is done. Progress stops at 0.9
 * until the scene activates, so dividing by 0.9 and clamping maps it onto 0 to 1; for example,
 * 0.45 shows as 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{

    public GameObject loadingSpot;

    public Slider slider;

    public void LoadLevel(int sceneIndex) {
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex) {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        loadingSpot.SetActive(true);

        while (!operation.isDone) {

            float progress = Mathf.Clamp01(operation.progress/.9f);

            slider.value = progress;

            yield return null;
        }
    }
}
