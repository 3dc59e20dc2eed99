/*
 * Runs one level. It picks a boss or normal start from PlayerPrefs keyed by the current map,
 * places the player, and keeps the health and money bars, the level clock and the background
 * music. FixedUpdate watches lifeValue and isKillBoss. On the first end condition it slows time to
 * 0.2 and shows the win or defeat panel, and on a win it saves the map's best records. Other
 * classes reach it through the static Instance assigned in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    //游戏最大生命值
    public int maxHealth = 100;

    //游戏生命值
    public int lifeValue = 100;


    //玩家金币
    public int money = 100;

    //最大金币
    public int maxMoney = 1000;

    /// <summary>
    /// Enemy.Dead and KuLiPaDead each add one. The total is shown on the end panels and saved on a
    /// win.
    /// </summary>
    public int playerScore;

    private string timeStr = "00:00:00";

    public bool isDead = false;
    public bool isSuccess = false;

    //玩家死亡特效
    public GameObject boomObj;

    public GameObject born;

    public HealthBar healthBar;
    public HealthBar moneyBar;


    //胜利界面
    public GameObject shengLiObj;
    //失败界面
    public GameObject shiBaiObj;

    public float time;
    public Text timeText;
    public Text successTime;
    /// <summary>
    /// Snapshot of time taken at the win; WinSaveData compares it against the saved best.
    /// </summary>
    private float winTime;

    public Text winKillNums;
    public Text defeatKillNums;
    /// <summary>
    /// Once true, the next FixedUpdate ends the game, as a win if lifeValue is still above 0.
    /// </summary>
    public bool isKillBoss = false;


    //关闭游戏
    public bool isGameOver = false;


    //是否为Boss处
    public bool isBossGuanQia = false;

    //Boss关玩家目标位置
    public Transform targetPos;


    //Boss敌人
    public List<GameObject> bossObjs;

    private string nowMap;

    //平常关卡玩家初始目标
    public Transform normaltargetPos;

    //平常所有敌人
    public GameObject allEnemy;

    public List<AudioSource> mcBgmObjs;

    public List<AudioSource> mcMoDiBgmObj;

    public AudioSource mcBgm;

    //背景音乐随机值
    private int bgmNum;

    //本次游玩是否储存
    bool isSave=false;
    public AudioSource clickSource;

    private static GameManager instance;
    public static GameManager Instance
    {
        get { return GameManager.instance; }
        set { GameManager.instance = value; }
    }
    
    /// <summary>
    /// Each GameManager that wakes overwrites Instance, so the last one wins. timeScale is global
    /// and may still be 0.2 or 0 from an earlier end or pause, so it is reset here.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Time.timeScale = 1;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Level data loads before the music starts. GetGuanQiaData needs OldPlayer.instance and
        // the inspector references to exist already.
        GetGuanQiaData();

        McBgm();
    }

    /// <summary>
    /// bgmNum is 0 on first use, so shuffling first turns that fixed index into a random track.
    /// </summary>
    private void McBgm()
    {
        //改变数组的排序
        OutOfOrder(mcBgmObjs);
        if (null!=mcBgm)
        {
            if (mcBgm.isPlaying)
            {
                mcBgm.Stop();
            }
        }
        mcBgm = mcBgmObjs[bgmNum];
        mcBgm.Play();
    }



    /// <summary>
    /// 打乱列表
    /// </summary>
    /// <param name="list"></param>
    public void OutOfOrder<T>(List<T> list)
    {
        // Swaps each position with a random index anywhere in the list, in place; empty or
        // one-item lists are unchanged.
        for (int i = 0; i < list.Count; i++)
        {
            int ran = Random.Range(0, list.Count);
            if (ran != i)
            {
                T currItem = list[i];
                list[i] = list[ran];
                list[ran] = currItem;
            }
        }
    }

    /// <summary>
    /// 更改背景音乐
    /// </summary>
    public void ChangeBgm()
    {
        ClickVoice();
        if (null != mcBgm)
        {
            if (mcBgm.isPlaying)
            {
                mcBgm.Stop();
            }
        }
        // Steps to the next shuffled track and wraps to 0 after the last; with 3 tracks, index 2
        // goes back to 0.
        bgmNum++;
        if (bgmNum >= mcBgmObjs.Count)
        {
            bgmNum = 0;
        }
        mcBgm = mcBgmObjs[bgmNum];
        mcBgm.Play();
    }

    /// <summary>
    /// 获取关卡数据
    /// </summary>
    private void GetGuanQiaData()
    {
        // Map1 is the default map name. Keys are the map name plus a suffix, such as Map1Boss or
        // Map1Blood.
        nowMap = PlayerPrefs.GetString("nowMap", "Map1");
        if (PlayerPrefs.GetInt(nowMap + "Boss", 0) == 1)
        {
            isBossGuanQia = true;
        }
        else
        {
            isBossGuanQia = false;
        }

        // Boss entry restores the values saved for this map. The default time string 360000 shows
        // as 100:00:00.
        if (isBossGuanQia)
        {
            //Boss关,读取进入时的玩家数据
            OldPlayer.instance.transform.position = targetPos.position + new Vector3(0, 5, 0);
            for (int i = 0; i < bossObjs.Count; i++)
            {
                bossObjs[i].SetActive(true);
            }
            maxHealth = PlayerPrefs.GetInt(nowMap + "Blood", 100);
            money = PlayerPrefs.GetInt(nowMap + "Money", 100);
            playerScore = PlayerPrefs.GetInt(nowMap + "Score", 0);
            time = float.Parse(PlayerPrefs.GetString(nowMap + "Time", "360000"));
        }
        else
        {
            // The player is placed 2.5 units left of and 2.5 above normaltargetPos, and the normal
            // enemy group is enabled. maxHealth, money and time keep their inspector values.
            OldPlayer.instance.transform.position = normaltargetPos.position + new Vector3(-2.5f, 2.5f, 0);
            allEnemy.SetActive(true);
        }

        // Life always starts full at maxHealth on either path; the money bar uses maxMoney as its
        // maximum.
        lifeValue = maxHealth;
        healthBar.SetMaxHealth(maxHealth);
        moneyBar.SetMaxHealth(maxMoney);
        moneyBar.SetHealth(money);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDead && !isGameOver)
        {
            // Uses scaled time, so pausing freezes the clock; it stops counting once the game
            // ends.
            time += Time.deltaTime;
            timeText.text = FloatForTime(time);
        }

    }


    //进行一系列显示
    private void FixedUpdate()
    {
        if (!isDead && !isGameOver)
        {
            Recover();
        }
    }

    /// <summary>
    /// 判断游戏是否结束
    /// </summary>
    private void Recover()
    {
        // Runs only while the game is live, and both branches set isGameOver, so it acts once. The
        // end panel appears 0.5 s of scaled time later, which at timeScale 0.2 is 2.5 real
        // seconds.
        if (isKillBoss)
        {
            isGameOver = true;

            if (lifeValue <= 0)
            {
                isSuccess = false;
                isDead = true;
                defeatKillNums.text = playerScore.ToString();
                Time.timeScale = 0.2f;
                //死亡特效
                Instantiate(boomObj, OldPlayer.instance.transform.position, Quaternion.identity);
                Destroy(OldPlayer.instance.gameObject);
                //结束界面
                Invoke("Defeat", 0.5f);
            }
            else
            {
                isSuccess = true;
                isDead = false;
                //结束界面
                winKillNums.text = playerScore.ToString();
                winTime = time;
                successTime.text = FloatForTime(time);
                // isSave keeps a win from being saved twice.
                if (!isSave)
                {
                    isSave = true;
                    WinSaveData();
                }
                Time.timeScale = 0.2f;
                Invoke("Win", 0.5f);
            }
        }
        else
        {
            if (lifeValue <= 0)
            {
                //真正死亡
                isDead = true;
                isGameOver = true;

                isSuccess = false;
                defeatKillNums.text = playerScore.ToString();
                Time.timeScale = 0.2f;
                //死亡特效
                if (null != OldPlayer.instance)
                {
                    Instantiate(boomObj, OldPlayer.instance.transform.position, Quaternion.identity);
                    Destroy(OldPlayer.instance.gameObject);
                }
                //结束界面
                Invoke("Defeat", 0.5f);
            }
        }
    }


    /// <summary>
    /// Float转换成Time类型
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    string FloatForTime(float time)
    {
        // Whole seconds only: 3725.9 gives 01:02:05. Hours above 99 show more digits.
        int seconds = (int)time;
        int hour = seconds / 3600;
        int minute = (seconds % 3600) / 60;
        seconds = (seconds % 3600 % 60);

        string hourStr = "00";
        string minuteStr = "00";
        string secondStr = "00";

        // Pads each field to two digits, so 5 becomes 05, while 10 or more is used as is.
        if (hour <= 9)
        {
            hourStr = "0" + hour.ToString();
        }
        else
        {
            hourStr = hour.ToString();
        }
        if (minute <= 9)
        {
            minuteStr = "0" + minute.ToString();
        }
        else
        {
            minuteStr = minute.ToString();
        }
        if (seconds <= 9)
        {
            secondStr = "0" + seconds.ToString();
        }
        else
        {
            secondStr = seconds.ToString();
        }

        return hourStr + ":" + minuteStr + ":" + secondStr;
    }

    /// <summary>
    /// 胜利
    /// </summary>
    private void Win()
    {
        shengLiObj.SetActive(true);
    }

    /// <summary>
    /// 失败
    /// </summary>
    private void Defeat()
    {
        shiBaiObj.SetActive(true);
    }

    /// <summary>
    /// 成功获取后储存数据
    /// </summary>
    private void WinSaveData()
    {
        // The map that GetGuanQiaData loaded, with its default.
        string curMap = nowMap;
        // Marks the map cleared and clears its Boss flag, so the next load starts the normal
        // stage. The records keep the highest blood, money and score and the lowest time; blood is
        // maxHealth, not the remaining life.
        PlayerPrefs.SetInt(curMap + "Success", 1);
        print("存储数据" + curMap + "Success:" + PlayerPrefs.GetInt(curMap + "Success", 0));
        PlayerPrefs.SetInt(curMap + "Boss", 0);
        print("存储数据" + curMap + "Boss:" + PlayerPrefs.GetInt(curMap + "Boss", 0));

        //玩家血量
        int curBlood = maxHealth;
        //玩家金钱
        int curMoney = money;
        //玩家游玩时间
        float curTime = winTime;
        //玩家得分
        int curScore = playerScore;

        if (curBlood > PlayerPrefs.GetInt(curMap + "WinBlood", 0))
        {
            PlayerPrefs.SetInt(curMap + "WinBlood", curBlood);
        }

        if (curMoney > PlayerPrefs.GetInt(curMap + "WinMoney", 0))
        {
            PlayerPrefs.SetInt(curMap + "WinMoney", curMoney);
        }

        // Time is stored as text and parsed back. The 360000 default means a first win under 100
        // hours always sets the record.
        if (curTime < float.Parse(PlayerPrefs.GetString(curMap + "WinTime", "360000")))
        {
            PlayerPrefs.SetString(curMap + "WinTime", curTime.ToString());
        }

        if (curScore > PlayerPrefs.GetInt(curMap + "WinScore", 0))
        {
            PlayerPrefs.SetInt(curMap + "WinScore", curScore);
        }
    }

    /// <summary>
    /// 点击音效
    /// </summary>
    private void ClickVoice()
    {
        clickSource.Play();
    }
}
