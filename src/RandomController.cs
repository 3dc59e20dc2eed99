/*
 * Spawns falling stones around the player and reveals the boss once the ordinary enemies are gone.
 * Start enables camera shake and plays a sound after one second. From ten seconds on, StoneDown
 * drops three stones every twenty seconds, one in each of three horizontal bands around the
 * OldPlayer, each at a different height. Every physics step, outside the boss stage, an empty
 * enemy count activates bossGo and hides bossTips. The boss-stage flag lives in
 * GameManager.Instance, and StartBoss sets it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RandomController : MonoBehaviour
{
    public float stoneTime;
    public GameObject stoneObj;
    public int minNum;
    public int maxNum;
    Vector2 playPos;
    public GameObject bossGo;
    public GameObject bossTips;

    public AudioSource stoneVoice;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("StartShake", 1f);
        // The first drop comes at 10 s, then one every 20 s for as long as this component is
        // enabled.
        InvokeRepeating("StoneDown", 10f, 20f);
    }
    void StartShake()
    {
        ShakeCamera.shakeCamera.enabled = true;
        if (null != stoneVoice)
        {
            AudioPlay(stoneVoice.clip);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    private void FixedUpdate()
    {
        NormalJudgeAllEnemy();
    }
    void StoneDown()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            StartShake();
            GameObject op = FindObjectOfType<OldPlayer>().gameObject;
            playPos = op.transform.position;
            int num = Random.Range(minNum, maxNum + 1);
            // The bands leave a 1-unit gap between them. For a player at x = 0 they are [-8.5,
            // -3.5], [-2.5, 2.5] and [3.5, 8.5].
            float xLeft = Random.Range(playPos.x - 8.5f, playPos.x - 3.5f);
            float xMid = Random.Range(playPos.x - 2.5f, playPos.x + 2.5f);
            float xRight = Random.Range(playPos.x + 3.5f, playPos.x + 8.5f);
            // The integer overload of Random.Range excludes its max, so this gives three distinct
            // heights from 8 to 17.
            List<int> yList = GenerateRandomList(3, 8, 18);
            Vector2 initPosLeft = new Vector2(xLeft, yList[0]);
            Instantiate(stoneObj, initPosLeft, Quaternion.identity);
            Vector2 initPosMid = new Vector2(xMid, yList[1]);
            Instantiate(stoneObj, initPosMid, Quaternion.identity);
            Vector2 initPosRight = new Vector2(xRight, yList[2]);
            Instantiate(stoneObj, initPosRight, Quaternion.identity);
        }

    }
    /// <summary>
    /// Draws ints in [min, max) and rejects repeats, so all values are distinct. If length exceeds
    /// max - min, an empty list is returned, because that many distinct values cannot be drawn;
    /// callers that index it would then fail.
    /// </summary>
    public List<int> GenerateRandomList(int length, int min, int max)
    {
        List<int> randomList = new List<int>();
        if (length <= max - min)
        {
            for (int i = 0; i < length; i++)
            {
                int num = Random.Range(min, max);
                if (randomList.Contains(num))
                {
                    // Retries the same slot until an unused value comes up.
                    i--;
                }
                else
                {
                    randomList.Add(num);
                }
            }
        }
        return randomList;
    }
    void NormalJudgeAllEnemy()
    {
        bool bossGuanqia = GameManager.Instance.isBossGuanQia;
        if (bossGuanqia == false)
        {
            Enemy[] enemies = FindObjectsOfType<Enemy>();
            // FindObjectsOfType returns an empty array when nothing is found. Because this runs
            // every physics step, the two SetActive calls repeat each step while no Enemy exists.
            if (enemies != null && enemies.Length == 0)
            {
                bossGo.SetActive(true);
                bossTips.SetActive(false);
            }

        }
    }
    public void AudioPlay(AudioClip clip)
    {
        // PlayClipAtPoint makes a temporary audio source at this object's position, so the sound
        // plays out even if this object goes away.
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
}
