/*
 * Starts the boss sequence when the player comes close. Each frame it measures the horizontal
 * distance to the OldPlayer. Within 0.5 units, InitBoss runs once: it shows MYLFly, sets the
 * animator's isFly and plays the attack sound, with the fly sound 0.3 s later. At 0.8 s, GoTarget
 * saves the player's stats under the current map key, activates every object in MYLObjs and moves
 * the player above targetPos. It then sets GameManager's isBossGuanQia, which stops
 * RandomController's boss reveal, and sets isOver.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartBoss : MonoBehaviour
{
    public List<GameObject> MYLObjs;
    public GameObject MYLFly;
    bool isStart;
    /// <summary>
    /// Starts at 9999 so nothing triggers before a player has been measured.
    /// </summary>
    float distance = 9999f;
    Vector2 playPos;
    public Transform targetPos;
    bool isTarget;
    public Animator animator;

    public AudioSource MYLFlyMusic;
    public AudioSource MYLAttckMusic;
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        GetDistance();
        // isStart makes InitBoss run once, although the distance is still measured every frame.
        if (distance <= 0.5f && !isStart)
        {
            InitBoss();
        }
    }

    void GoTarget()
    {
        string nowMap = PlayerPrefs.GetString("nowMap");
        PlayerPrefs.SetInt(nowMap + "Boss", 1);
        print("GoTarget存储数据" + nowMap + "Boss:" + PlayerPrefs.GetInt(nowMap + "Boss", 0));
        PlayerPrefs.SetInt(nowMap + "Blood", GameManager.Instance.maxHealth);
        PlayerPrefs.SetInt(nowMap + "Money", GameManager.Instance.money);
        // The time is saved as text via ToString, unlike the other values, which are saved as
        // ints.
        PlayerPrefs.SetString(nowMap + "Time", GameManager.Instance.time.ToString());
        PlayerPrefs.SetInt(nowMap + "Score", GameManager.Instance.playerScore);
        for (int i = 0; i < MYLObjs.Count; i++)
        {
            MYLObjs[i].SetActive(true);
        }
        // Places the player 5 units above targetPos.
        OldPlayer.instance.transform.position = targetPos.position + new Vector3(0, 5, 0);
        GameManager.Instance.isBossGuanQia = true;
        animator.SetBool("isOver", true);
    }

    void InitBoss()
    {
        isStart = true;
        MYLFly.SetActive(true);
        animator.SetBool("isFly", true);
        // Both sources must be assigned, or neither sound plays; GoTarget is still scheduled
        // either way.
        if (null != MYLAttckMusic && null != MYLFlyMusic)
        {
            MYLAttckMusic.Play();
            Invoke("MYLFlyVoice",0.3f);
            
        }
        Invoke("GoTarget", 0.8f);
    }
    void MYLFlyVoice()
    {
        MYLFlyMusic.Play();
    }
    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
    void GetDistance()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            GameObject op = FindObjectOfType<OldPlayer>().gameObject;
            playPos = op.transform.position;
            // Only the x difference counts, so a player far above or below the trigger point still
            // starts the boss.
            distance = Mathf.Abs((playPos - (Vector2)this.transform.position).x);
        }
    }
    /// <summary>
    /// Formats seconds as zero-padded hh:mm:ss and drops fractions, so 59.9 gives "00:00:59".
    /// </summary>
    string FloatForTime(float time)
    {
        int seconds = (int)time;
        int h = seconds / 3600;
        int m = seconds % 3600 / 60;
        int s = seconds % 3600 % 60;
        string hour = "00";
        string min = "00";
        string second = "00";
        if (h <= 9)
        {
            hour = "0" + h.ToString();
        }
        else
        {
            hour = h.ToString();
        }

        if (m <= 9)
        {
            min = "0" + m.ToString();
        }
        else
        {
            min = m.ToString();
        }

        if (s <= 9)
        {
            second = "0" + s.ToString();
        }
        else
        {
            second = s.ToString();
        }
        return hour + ":" + min + ":" + second;
    }
}
