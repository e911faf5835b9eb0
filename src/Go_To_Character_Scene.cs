/*
 * On click, and only when this object's name occurs inside the saved "Name" string, stores that
 * name as "Hero_activator". It then loads SceneName asynchronously behind a black screen with a
 * filling progress image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Go_To_Character_Scene : MonoBehaviour, IPointerClickHandler
{
    public Image progressImage;
    public GameObject loading_img;
    public GameObject black_background;

    public string SceneName;
    private IEnumerator coroutine;

    IEnumerator Char_load()
    {
        AsyncOperation loading = SceneManager.LoadSceneAsync(SceneName);
        black_background.SetActive(true);
        loading_img.SetActive(true);
        while (!loading.isDone)
        {
            // Progress stops at 0.9 until the scene activates, so dividing maps it to 0..1: a
            // progress of 0.45 fills half.
            progressImage.fillAmount = loading.progress / 0.9f;
            yield return null;
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        string object_name = this.transform.name;
        string found_names = PlayerPrefs.GetString("Name", string.Empty);
        // Contains is a substring test, so a name that is part of a longer saved name also passes.
        if (found_names.Contains(object_name))
        {
            PlayerPrefs.SetString("Hero_activator", this.transform.name);
            coroutine = Char_load();
            StartCoroutine(coroutine);
        }
    }
}
