/*
 * Loads a scene asynchronously through a temporary GameObject that survives the scene switch, runs
 * a callback once the new scene is fully loaded, then destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	private System.Action _callback;

	public static void Load(string name, System.Action callback)
	{
		var gameObject = new GameObject("LevelManager");
		var lm = gameObject.AddComponent<LevelManager>();
		lm.StartCoroutine(lm.InnerLoad(name, callback));
	}

	IEnumerator InnerLoad(string name, System.Action callback)
	{
		_callback = callback;

		DontDestroyOnLoad(gameObject);

		var asyncLevelLoader = SceneManager.LoadSceneAsync(name);
		asyncLevelLoader.allowSceneActivation = false;

		// While activation is held off, Unity stops progress at 0.9 once loading is done, which is
		// the cue to switch scenes.
		while (asyncLevelLoader.progress < 0.9f)
		{
			yield return null;
		}

		asyncLevelLoader.allowSceneActivation = true;

		while (!asyncLevelLoader.isDone)
		{
			yield return null;
		}

		if (_callback != null)
			_callback();
		Destroy (gameObject);
		yield return asyncLevelLoader;
	}
}
