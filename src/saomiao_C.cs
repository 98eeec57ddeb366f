using UnityEngine;

public class saomiao_C : MonoBehaviour {
	public Canvas help_canvas;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void tishi_button()
	{
		// Enabling the canvas shows help; cha_button disables it again.
		help_canvas.enabled = true;

	}

	public void back_game()
	{
		Application.Quit ();
	}

	public void cha_button()
	{
		help_canvas.enabled = false;
	}

	public void buy()
	{
	}
}
