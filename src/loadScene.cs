/*
 * Button handlers for the menu: start the demo scene, open the level scene, and show, confirm or
 * cancel a quit prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadScene : MonoBehaviour {
	public GameObject quitGame_image;
	static public bool wuxian;
	static public bool fanhui=false;

	public void Load_demo()
	{
		// Level 0 with islevel false lets the spawn_bosses coroutine run its loop in the loaded
		// scene.
		Level_load.level = 0;
		Level_load.islevel = false;
		SceneManager.LoadScene ("scene_demo");
	}
    	
	public void tuichu()
	{
		quitGame_image.SetActive (true);
	}

	public void quitGame_yes()
	{
		Application.Quit();

	}

	public void quitGame_no()
	{
		quitGame_image.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void chuanguan(){
		SceneManager.LoadScene ("guanqia");
	}
		
}
