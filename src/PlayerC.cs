/*
 * Runs the player of a forward-scrolling game. Each frame it moves the player and the two feng
 * objects forward, speeds up while tc.canjs holds, and steers sideways from device tilt. A touch
 * that hits the Player layer makes it jump, and it spawns floor pieces when cube_Follow signals.
 * It shows the distance travelled and runs a countdown that chuanguang_goal sets from
 * Level_load.level. cut_time checks that countdown against a distance goal for levels 1 and up,
 * and wuxian_cuttime runs it for level 0 once the boss is dead. Play stays frozen until
 * dianji_button resumes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

public class PlayerC : MonoBehaviour
{

	
	/// <summary>
	/// Index passed to Spawn_floor; it goes up by one for each floor piece spawned.
	/// </summary>
	public int i = 1;
	public Text shi;//时间的分
	public Text fen;//时间的秒
	public float s;
	public float f;
	public float speedup;
	/// <summary>
	/// Set by a jump and cleared on touching a "floor" collider, so the player can't jump again in
	/// mid-air.
	/// </summary>
	private bool jump;
	private Vector3 currentPosition;//记录相机所在的位置

	public GameObject[] floor;//地板预设体


	public Transform spawn_f;//地板生成位置

	private Ground_spawn gs;

	public text_sc tc;
	private Vector3 startPosition;//相机初始位置
	private float times;

	public float current_y;

	public GameObject tuoluoyi;
	public Text jishu;
	public int js;
	public GameObject sign;
	public bool istouch;

	public GameObject tiao;//跳跃按键

	public GameObject baokaishi;

	public GameObject baokaishis;

	public float current_f;
	public float current_s;

	public Canvas tongguan;

	/// <summary>
	/// While true, the player and feng objects move forward; it is cleared once the distance goal
	/// is reached.
	/// </summary>
	private bool isjs;

	public GameObject spbs;
	private float cross_x;

	public GameObject feng1;
	public GameObject feng2;
	// Use this for initialization
	void Start()
	{
		isjs = true;
		chuanguang_goal();
		tongguan.enabled = false;
		cross_x = Screen.width;
		jishu.text = js + "";
		startPosition = transform.position;
		currentPosition = transform.position;
		gs = spawn_f.GetComponent<Ground_spawn>();

		baokaishi.SetActive(false);
		// Starts paused; dianji_button sets timeScale back to 1.
		Time.timeScale = 0f;
	}

	private void Update()
	{
		// Moves a full 60 seconds from f into the minutes in s.
		if (f > 60)
		{
			f -= 60;
			s++;
		}


		// Whole units moved along z since Start, e.g. 1234.6 becomes 1235.
		js = Mathf.RoundToInt(transform.position.z - startPosition.z);
		jishu.text = js + "";


		times += Time.deltaTime;
		// The cast applies to speedup before integer math, e.g. 20 * 3600 / 1000 = 72.
		tc.lc = (int)speedup * 3600 / 1000;
		tc.licheng.text = tc.lc + "";

		if (isjs)
		{
			feng1.transform.Translate(0, 0, Time.deltaTime * speedup);
			feng2.transform.Translate(0, 0, Time.deltaTime * speedup);
			transform.Translate(0, 0, Time.deltaTime * speedup);
		}
		// times is added to twice per frame, so the 0.5 threshold below is passed after about 0.25
		// s of frame time.
		times += Time.deltaTime;

		Vector3 tilt = Vector3.zero;
		// Tilt is scaled by 10 and then clamped to length 1, so the sideways move at 117 is at
		// most 3 units per second.
		tilt.x =Input.acceleration.x*10;
		if (tilt.sqrMagnitude > 1)
		{
			tilt.Normalize();
		}


		if (tc.canjs)
		{
			if (Level_load.level >= 1)
			{
				cut_time();
			}

			if (Level_load.level == 0 && spbs.GetComponent<spawn_bosses>().boss_die)
			{
				wuxian_cuttime();
			}
			transform.Translate(new Vector3(tilt.x*Time.deltaTime*3, 0, 0));
		}
		
		if (cube_Follow.destroy_floor)
		{
			// Random.Range with ints excludes 100, giving 1–99; 29 of the 99 values pick floor[0].
			if (Random.Range(1, 100)>70)
			{
				gs.Spawn_floor(floor[0], i);
				i++;
			}
			else
			{
				gs.Spawn_floor(floor[1], i);
				i++;
			}
			// Clearing the flag makes one piece spawn per signal.
			cube_Follow.destroy_floor = false;
		}

		// Adds 2 while speedup is below 60.
		if (times > 0.5f && speedup <60 && tc.canjs)
		{
			speedup += 2;
			times = 0;
		}

		touchs();
		
	}

	private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "floor" )
        {
			if (tag == "Player")
			{
				jump = false;
			}
			
        }
    }

    private void touchs()
    {
		if (Input.touchCount >= 1)
		{
			// Casts from the first touch through the main camera, up to 1000 units, hitting only
			// the Player layer.
			Ray raycast = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit raycastHit;
			if (Physics.Raycast(raycast, out raycastHit, 1000f, LayerMask.GetMask("Player")))
			{
				if (jump == false && tc.canjs)
				{
					// Replaces the whole velocity, which also zeroes any x and z motion.
					GetComponent<Rigidbody>().velocity = new Vector3(0, 6.5f, 0);
					jump = true;
					tiao.GetComponent<AudioSource>().Play();
					GameObject jump_effect = Instantiate(baokaishis, tiao.transform.position, Quaternion.identity);
					jump_effect.transform.parent = tiao.transform;
					Destroy(jump_effect, 1f);

				}

			}


		}
	}
	public void dianji_button()
	{
		// Needs at least two fingers on the screen.
		if (Input.touchCount > 1)
		{
			Time.timeScale = 1;
			sign.SetActive(false);
			istouch = true;
			tc.biaozhi.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Starting minutes:seconds by level: 0–3 get 0:60, 4–7 get 1:10, 8–10 get 1:20, 11–15 get
	/// 1:30, 16–18 get 1:40, 19–20 get 1:60; other levels keep s and f as they are.
	/// </summary>
	private void chuanguang_goal()
	{
		switch (Level_load.level)
		{
			case 0:
				s = 0;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 1:
				s = 0;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 2:
				s = 0;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 3:
				s = 0;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 4:
				s = 1;
				f = 10;
				shi.text = "0" + s;
				fen.text = 10 + "";
				break;
			case 5:
				s = 1;
				f = 10;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 6:
				s = 1;
				f = 10;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 7:
				s = 1;
				f = 10;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 8:
				s = 1;
				f = 20;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 9:
				s = 1;
				f = 20;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 10:
				s = 1;
				f = 20;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 11:
				s = 1;
				f = 30;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 12:
				s = 1;
				f = 30;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 13:
				s = 1;
				f = 30;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 14:
				s = 1;
				f = 30;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 15:
				s = 1;
				f =30;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 16:
				s = 1;
				f = 40;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 17:
				s = 1;
				f = 40;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 18:
				s = 1;
				f = 40;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 19:
				s = 1;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			case 20:
				s = 1;
				f = 60;
				shi.text = "0" + s;
				fen.text = f + "";
				break;
			default:
				break;
		}
		// Saved so the goal formula doesn't change as the clock runs down.
		current_f = f;
		current_s = s;
	}

	private void cut_time()
	{
		
		if (s > 0)
		{
			
			f -= Time.deltaTime;
			if (f < 0)
			{
				s--;
				f = 60;
			}
			shi.text = "0" + s;
			fen.text = (int)f + "";
			// Goal distance is 2000 + ((f + s*60 − 60)/10)*1000, e.g. level 4: 10+60−60=10, giving
			// 3000; levels 0–3 give 2000.
			if (js >= 2000+((current_f + current_s * 60 - 60) / 10) * 1000)
			{
				tongguan.enabled = true;
			}
		}
		// If the branch above just dropped s to 0, this one also runs in the same frame.
		if (s == 0)
		{
			f -= Time.deltaTime;
			if (f < 0)
			{
				f = 0;
				StopAllCoroutines();
				speedup = 0;
				// Time ran out before the goal, so the failure canvas is shown and tc.istrue is
				// set to false.
				if (js < 2000+((current_f + current_s * 60 - 60) / 10) * 1000)
				{
					Debug.Log(current_y);
					tc.cs.enabled = true;
					tc.istrue = false;
				}

			}
			shi.text = "0" + s;
			fen.text = (int)f + "";
			if (js >= 2000+((current_f + current_s * 60 - 60) / 10) * 1000)
			{
				tongguan.enabled = true;
			}
		}
		// Once the goal is reached, isjs stops the forward movement.
		if(js >=2000+((current_f + current_s * 60 - 60) / 10) * 1000)
		{
			tongguan.enabled = true;
			StopAllCoroutines();
			isjs = false;
		}
	}

	
	/// <summary>
	/// Same countdown but with no distance goal; at zero it freezes the game and shows the failure
	/// canvas.
	/// </summary>
	private void wuxian_cuttime()
	{
		if (s > 0)
		{

			f -= Time.deltaTime;
			if (f < 0)
			{
				s--;
				f = 60;
			}
			shi.text = "0" + s;
			fen.text = (int)f + "";
		}
		if (s == 0)
		{
			f -= Time.deltaTime;
			if (f < 0)
			{
				f = 0;
				Time.timeScale = 0;
				speedup = 0;
				tc.cs.enabled = true;
				tc.istrue = false;

			}
			shi.text = "0" + s;
			fen.text = (int)f + "";
		}
	}
}
