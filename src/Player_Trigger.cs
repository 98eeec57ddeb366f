/*
 * Handles the player's collisions with tagged objects and runs the timed effects they start.
 * OnTriggerEnter sets flags and timers, spawns short-lived effects, changes PC.speedup and updates
 * the counts held in tc. Update then counts the timers down each frame and turns the shield, the
 * jiasu effect and the flash images off when their time runs out. Coin pickups also fill
 * tc.jinbi_image through showProgress, and once the bar is full nu_js can spend it to start jias
 * by hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Player_Trigger : MonoBehaviour {

    private PlayerC PC;

    public GameObject jinbi;        //金币
    private bool hudun;              //是否有护盾
    private bool jias;               //是否有氮气
    private bool jdhd;

    public GameObject hd;           //护盾对象

    private GameObject player;      //玩家

    public GameObject pz_tx;        //碰到障碍物特效
    public GameObject jialiang;     //碰到护盾或是氮气特效
    public Transform texiao_position; //碰撞时粒子特效出现的位置
    public GameObject jiasu;        //氮气特效
    public GameObject daodan;       //导弹
    private GameObject boss;        //boss对象

    public text_sc tc;             //Text脚本

    /// <summary>
    /// Both timers only count down while their flag is set, and each matching pickup resets them to
    /// 8 seconds, so a second pickup restarts the full time instead of adding to it.
    /// </summary>
    private float jstimes=8;             //氮气时间
    private float hdtimes=8;             //护盾时间

    private bool jinbi_man;        //进度条满
    public Button nu_button;       //进度条满之后，使用氮气Button
    public Sprite nu_jihuo;          //进度条满之后，图片将发生变化
    private Sprite nu_start;
    private bool isjs;             //是否使用了氮气

    public Image shan_image;       //吃到金币的闪烁效果
    public Image shan_image_down;
    private float shan=0.05f;      //闪烁时间
    private bool jdjinbi;          //判断是否吃到金币

    public Image left_bai;        //左右两边的白屏效果
    private float shan_left_time=0.05f;

    /// <summary>
    /// Needs an object tagged Player that carries a PlayerC; the button's first sprite is stored in
    /// nu_start so nu_js can put it back after showProgress swaps it.
    /// </summary>
    void Start () {
        shan_image.enabled = false;
        shan_image_down.enabled = false;
        jdhd = false;
        player = GameObject.FindGameObjectWithTag("Player");
        nu_start = nu_button.GetComponent<Image>().sprite;
        PC = player.GetComponent<PlayerC>();
	}
	
	void Update () {

        if (jdjinbi)           //判断是否吃到金币
        {
            shan-= Time.deltaTime;
            if (shan<0)
            {
                shan_image.enabled = false;
                shan_image_down.enabled = false;
                jdjinbi = false;
            }
        }
        if (shan_left_time>0)  //左右两侧的白屏效果
        {
            left_bai.enabled = true;
            shan_left_time-= Time.deltaTime;
            if (shan_left_time<0)
            {
                left_bai.enabled = false;
                shan_left_time = 0.05f;
            }
        }
        if (jias)                  //判断是否使用了氮气
        {
            jstimes -= Time.deltaTime;
            // A shield pickup that is still counting down keeps its shield object.
            if (jstimes <= 0)       //计时器结束之后，清空氮气和护盾特效
            {
                jiasu.SetActive(false);
                hd.SetActive(hudun);
                jias = false;  
            }
        }
        // This block runs after the jias block, so in a frame where both timers end, hd is first
        // set from the still-true hudun and then turned off here.
        if (hudun)                //判断是否使用护盾
        {
            hdtimes -= Time.deltaTime;
            if (hdtimes <= 0)
            {
                hd.SetActive(false);
                hudun = false;
            }
        }
    }

    //碰撞事件
    void OnTriggerEnter(Collider other)
    {
        //碰到障碍物，并且没有护盾和氮气的情况下
        if (other.tag == "zhangaiwu"&&!hudun&&!jias) 
        {
            // A zhangaiwu hit only costs something when neither hudun nor jias is active;
            // otherwise the next block destroys it without penalty, and the two conditions never
            // both hold.
            tc.reduce_hj(0.05f);     //障碍物的比例减少5%
            GameObject temp = Instantiate(pz_tx, texiao_position.transform.position, Quaternion.identity);
            temp.transform.parent = this.transform;        //实例化碰撞特效
            Destroy(temp, 0.5f);                           //摧毁碰撞特效

            other.GetComponent<AudioSource>().Play();

            Destroy(other.gameObject);
            PC.speedup = 0;              //让车子停止前行

        }
        //如果是有护盾或是氮气的情况下碰到障碍物
        if (other.tag == "zhangaiwu" && hudun || other.tag == "zhangaiwu" && jias )
        {
            Destroy(other.gameObject);
        }

        //碰到金币
        if (other.tag=="jinbi")
        {
            tc.add_jinbi(1);              //调起加金币方法 +1

            jdjinbi = true;
            shan_image.enabled = true;
            shan_image_down.enabled = true;
            shan = 0.05f;
            // This is called after tc.add_jinbi, so the bar shows the coin count as that call left
            // it.
            showProgress();             //加载氮气Button方法

            GameObject temp = Instantiate(jinbi, other.transform.position, Quaternion.identity);
            temp.transform.parent = this.transform;        //实例化碰撞特效
            other.GetComponent<AudioSource>().Play();
            Destroy(temp, 0.8f);                           //摧毁碰撞特效

            // The mesh is hidden at once, but the object is kept for 0.4 seconds more because
            // destroying it would also stop the AudioSource that was just told to play.
            other.GetComponent<MeshRenderer>().enabled = false;
            Destroy(other.gameObject,0.4f);
        }

        //碰到护盾
        if (other.tag == "hudun")
        {
            GameObject temp = Instantiate(jialiang, texiao_position.position, Quaternion.identity);
            temp.transform.parent = this.transform;        //实例化碰撞特效
            Destroy(temp, 0.5f);                           //摧毁碰撞特效

            hd.SetActive(true);

            hudun = true;
            hdtimes = 8;
            Destroy(other.gameObject);
        }

        //碰到氮气（加速）图标
        if (other.tag == "jiasu")
        {
            GameObject temp = Instantiate(jialiang, texiao_position.position, Quaternion.identity);
            temp.transform.parent = this.transform;        //实例化碰撞特效
            Destroy(temp, 0.5f);                           //摧毁碰撞特效

            jiasu.SetActive(true);
            jias = true;
            jstimes = 8;
            Destroy(other.gameObject);
            PC.speedup = 59;
        }

        //碰到导弹（开启导弹战斗）
        if (other.tag=="daodans")
        {
            // The daodan copy keeps the prefab's own rotation and is parented to this object, so
            // it moves with the player.
            GameObject temp = Instantiate(daodan, texiao_position.position, daodan.transform.rotation);
            temp.transform.parent = this.transform;
            Destroy(other.gameObject);
        } 
    }

    //加金币
    void showProgress()
    {
        // The bar shows coins modulo 100, so it only reads full when tc.jb % 100 is 99: 199 coins
        // gives 0.99 and sets jinbi_man, while 200 wraps back to 0.
        tc.jinbi_image.fillAmount = (tc.jb % 100) / 100f;
        if (tc.jinbi_image.fillAmount >= 0.99f)   //金币进度条满之后，出发的状态
        {
            jinbi_man = true;
            Debug.Log(jiasu);
            Debug.Log(nu_button.GetComponent<Image>().sprite.name);
            nu_button.GetComponent<Image>().sprite = nu_jihuo;
        }
    }

    //IEnumerator 的备用方法
    IEnumerator stop_js()
    {
        yield return new WaitForSeconds(jstimes);
    }

    //使用氮气
    public void nu_js()   
    {
        // Nothing happens until showProgress has set jinbi_man; the flag is cleared here, so one
        // full bar buys one 8-second jias run.
        if (jinbi_man)
        {
            isjs = true;
            jiasu.SetActive(true);
            jias = true;
            PC.speedup = 59;
            jinbi_man = false;
            jstimes = 8;

            nu_button.GetComponent<Image>().sprite = nu_start;
        }
        
    }

}
