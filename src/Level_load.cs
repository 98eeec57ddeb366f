using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_load : MonoBehaviour {
	static public int level;//当前关卡，0 为无限模式
	static public bool islevel;
	static public int gq;//已通过的关卡

	/// <summary>
	/// Level n opens once level n - 1 is cleared; a locked level does nothing.
	/// </summary>
	public void Load_level(int n)
	{
		if (n <= gq + 1)
		{
			level = n;
			islevel = true;
			SceneManager.LoadScene ("scene_demo");
		}
	}
}
