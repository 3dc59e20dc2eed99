/*
 * Fills a Text label with the best-run record for one map, read from PlayerPrefs. The map key is
 * the GameObject's name up to "Record", so "Map1Record" gives "Map1". Only when key+"Success"
 * equals 1 does it build four lines: time, kills, blood and gold. The saved time is formatted by
 * FloatForTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowRecord : MonoBehaviour
{
    public Text record;
    // Start is called before the first frame update
    void Start()
    {
        GetData();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void GetData()
    {
        string name = gameObject.name;
        // The name must contain "Record". Otherwise IndexOf returns -1 and Substring throws
        // ArgumentOutOfRangeException.
        string nowMap = name.Substring(0, name.IndexOf("Record"));
        print("nowMap:" + nowMap);
        int isSuccess = PlayerPrefs.GetInt(nowMap + "Success", 0);
        print("isSuccess:" + isSuccess);
        if (isSuccess == 1)
        {
            string winTime = "最快时间：";
            string winScores = "最多击杀：";
            string winBlood = "最高血量：";
            string winMoney = "最多金矿：";

            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(nowMap + "WinTime", "")))
            {
                // The time is stored as a string of seconds, so it is parsed back into a float
                // before formatting.
                float time = float.Parse(PlayerPrefs.GetString(nowMap + "WinTime"));
                winTime += FloatForTime(time);
            }
            // GetInt defaults to 0, so this check passes unless a negative value was saved, and a
            // missing key shows 0.
            if (PlayerPrefs.GetInt(nowMap + "WinScore", 0) >= 0)
            {
                winScores += PlayerPrefs.GetInt(nowMap + "WinScore").ToString();
            }
            if (PlayerPrefs.GetInt(nowMap + "WinBlood", 0) >= 0)
            {
                winBlood += PlayerPrefs.GetInt(nowMap + "WinBlood").ToString();
            }
            if (PlayerPrefs.GetInt(nowMap + "WinMoney", 0) >= 0)
            {
                winMoney += PlayerPrefs.GetInt(nowMap + "WinMoney").ToString();
            }
            string resultStr = winTime + "\n" + winScores + "\n" + winBlood + "\n" + winMoney;
            record.text = resultStr;




        }
    }
    /// <summary>
    /// Truncates to whole seconds and splits them into hours, minutes and seconds. For example,
    /// 3725.9 becomes 3725, which gives h=1, m=2, s=5 and "01:02:05". Hours above 99 print all
    /// their digits.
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
        // Each part below 10 gets a leading zero so it always has at least two digits.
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
