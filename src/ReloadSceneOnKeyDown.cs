/*
 * Reloads the active scene by its build index whenever reloadKey, R by default, is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReloadSceneOnKeyDown : MonoBehaviour {

	public KeyCode reloadKey = KeyCode.R;
	void Update () {
		if (Input.GetKeyDown(reloadKey))
        {
            SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
		}
	}
}
