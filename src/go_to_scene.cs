/*
 * Loads the named scene asynchronously while showing a background and a fill image that tracks the
 * loading progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class go_to_scene : MonoBehaviour
{
	public Image progressImage;
	public GameObject background;
	public GameObject progressImageGO;
	public string SceneName;

	System.Collections.IEnumerator SceneLoad()
	{
		AsyncOperation loading = SceneManager.LoadSceneAsync(SceneName);

		background.SetActive(true);
		progressImageGO.SetActive(true);


		while (!loading.isDone)
		{
			// Progress stops at 0.9 until the scene activates, so dividing by 0.9 fills the bar; a
			// progress of 0.45 shows as half full.
			progressImage.fillAmount = loading.progress / 0.9f;
			yield return null;
		}
	}

	public void Switch_Scene()
	{
		StartCoroutine(SceneLoad());
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
