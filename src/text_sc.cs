/*
 * Keeps the in-game HUD in step with play: coin and distance texts, an armour fill bar, the revive
 * canvas and a timed sequence of shuzi images. Start looks up most UI elements by tag, hides the
 * revive canvas and the images, and starts huanshuzi, which waits for the player's touch.
 * reduce_hj pauses the game and opens the revive canvas when armour runs out. _fuhuo resumes play
 * and reruns huanshuzi, while sl_sure and _fanhui return to the jiemian scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class text_sc : MonoBehaviour {

	private Text jinbishumu;
	public int jb;
	public Text licheng;
    public int lc;
    private Image hujiashumu;
    public float hj;
	public Canvas cs;
	private Text fuhuoshumu;
	public int fhsm;
	public Image[] shuzi;	
	public bool canjs;
	public Image jinbi_image;
	public Image biaozhi;	
	public bool istrue;
	private GameObject player;
	public Text juli;
	public Text huodejinbi;
	private PlayerC pc;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		pc = player.GetComponent<PlayerC>();
		jinbishumu = GameObject.FindGameObjectWithTag ("jinbishumu").GetComponent<Text>();
		jinbishumu.text = "" + jb;
		licheng = GameObject.FindGameObjectWithTag ("licheng").GetComponent<Text>();
        licheng.text = "" + lc;
        hujiashumu =GameObject.FindGameObjectWithTag ("hujiashumu").GetComponent<Image>();
		jinbi_image = GameObject.FindGameObjectWithTag ("jinbi_image").GetComponent<Image> ();
		cs = GameObject.FindGameObjectWithTag ("fuhuo").GetComponent<Canvas> ();
		cs.enabled = false;
		print (jinbishumu.name);
		fuhuoshumu =GameObject.FindGameObjectWithTag ("fuhuoshumu").GetComponent<Text>();
		fuhuoshumu.text= "" + fhsm;
		// shuzi needs at least four images. They stay hidden until huanshuzi shows them in turn.
		shuzi [0].enabled = false;
		shuzi [1].enabled = false;
		shuzi [2].enabled = false;
		shuzi [3].enabled = false;
		StartCoroutine (huanshuzi ());
		// Armour runs from 1 (full bar) down to 0, matching the range of Image.fillAmount.
		hj = 1;
		hujiashumu.fillAmount = hj;
		biaozhi.enabled = false;
    }
	
	// Update is called once per frame
	void Update ()
	{
		huodejinbi.text = "" + jb;
		// Mirrors PlayerC's jishu text into juli every frame.
		juli.text = pc.jishu.text;
	}

	public void add_jinbi(int num)
	{
		jb = jb + num;
		jinbishumu.text ="" + jb;
	}

    public void reduce_hj(float num)
    {
        // For example, hj 0.3 minus 0.5 gives -0.2. The bar is set first, then hj clamps to 0 and
        // play freezes.
        hj = hj - num;
        hujiashumu.fillAmount = hj;
        if (hj <= 0)
        {
			hj = 0;
			// Setting timeScale to 0 also halts spawn_bosses, whose trigger requires timeScale to
			// be exactly 1.
			Time.timeScale = 0;
			player.GetComponent<PlayerC> ().speedup = 0;
			cs.enabled = true;
			canjs = false;
			// Clearing istrue lets a rerun of huanshuzi loop again after revival.
			istrue = false;
        }
    }
	public void add_lc(int num)
	{
		lc = lc + num;
		licheng.text = "" + lc;
	}

	public void _fanhui()
	{
		SceneManager.LoadScene ("jiemian");
		// LoadScene completes on a later frame, so this line still runs in the current scene.
		cs.enabled = false;
	}

	public void _fuhuo()
	{
		// Revival happens only when fhsm is 0; any other count leaves the game paused.
		if (fhsm == 0) 
		{
			hj = 1;
			Time.timeScale = 1;
			hujiashumu.fillAmount = hj;
			cs.enabled = false;
			// Restores PlayerC's f and s from its current_f and current_s fields.
			pc.f = pc.current_f;
			pc.s = pc.current_s;
			// Starts a new run of huanshuzi, which again waits for pc.istouch before showing the
			// images.
			StartCoroutine (huanshuzi());
			biaozhi.GetComponent<AudioSource> ().enabled = true;
		}
	}

	public void sl_sure()
	{
		SceneManager.LoadScene ("jiemian");
		// Copies levels 1 to 19 into Level_load.gq. For example, level 7 sets gq to 7, while 0 or
		// 20 leave gq unchanged. The copy runs before the new scene takes over, since LoadScene
		// completes later.
		switch (Level_load.level)
		{
		case 1:
			Level_load.gq = 1;
			break;
		case 2:
			Level_load.gq = 2;
			break;
		case 3:
			Level_load.gq = 3;
			break;
		case 4:
			Level_load.gq = 4;
			break;
		case 5:
			Level_load.gq = 5;
			break;
		case 6:
			Level_load.gq = 6;
			break;
		case 7:
			Level_load.gq = 7;
			break;
		case 8:
			Level_load.gq = 8;
			break;
		case 9:
			Level_load.gq = 9;
			break;	
		case 10:
			Level_load.gq = 10;
			break;
		case 11:
			Level_load.gq = 11;
			break;
		case 12:
			Level_load.gq = 12;
			break;
		case 13:
			Level_load.gq = 13;
			break;		
		case 14:
			Level_load.gq = 14;
			break;		
		case 15:
			Level_load.gq = 15;
			break;
		case 16:
			Level_load.gq = 16;
			break;
		case 17:
			Level_load.gq = 17;
			break;
		case 18:
			Level_load.gq = 18;
			break;
		case 19:
			Level_load.gq = 19;
			break;		
		default:
			break;
		}				
	}

	IEnumerator huanshuzi()
	{
		while (istrue == false) 
		{
			// Polls once per frame until the player touches.
			yield return new WaitForSeconds (0);
		if (pc.istouch == true) 
		{
			shuzi [2].enabled = true;
			biaozhi.enabled = true;
			yield return new WaitForSeconds (1);
			shuzi [1].enabled = true;
			shuzi [2].enabled = false;
			yield return new WaitForSeconds (1);
			shuzi [1].enabled = false;
			shuzi [0].enabled = true;
			yield return new WaitForSeconds (1);
			shuzi [0].enabled = false;
			shuzi [3].enabled = true;
				yield return new WaitForSeconds (0.5f);
			shuzi[3].enabled = false;
			biaozhi.enabled = false;
			// Setting istrue ends the while loop after this pass, and canjs marks the sequence as
			// finished.
			canjs = true;
			istrue = true;
				yield return new WaitForSeconds (2);
				// The biaozhi sound is switched off two seconds later; _fuhuo re-enables it before
				// rerunning this sequence.
				biaozhi.GetComponent<AudioSource> ().enabled = false;
		}
		}
	}

}
