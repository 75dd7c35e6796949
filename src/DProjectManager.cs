using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the loading scene (build index 9): it opens the scene that LevelSelection named
/// in loadSceneName.
/// </summary>
public class DProjectManager : MonoBehaviour
{
	public static string loadSceneName;

	void Start()
	{
		SceneManager.LoadScene(loadSceneName);
	}
}
