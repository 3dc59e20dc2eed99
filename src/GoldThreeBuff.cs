/*
 * Grants a one-time reward. It hides sanLian and turns on OldPlayer's strengthened state and
 * maoLei. It adds touBibuff's value to money and shouCangbuff's value to life and maximum health,
 * then refreshes both bars.
 */
using UnityEngine;

public class GoldThreeBuff : MonoBehaviour
{
    public HealthBar healthBar;
    public HealthBar moneyBar;
    /// <summary>
    /// Works as a single-use counter; once GetBuff drops it to zero, later calls do nothing.
    /// </summary>
    private int useTime = 1;
    public Buff touBibuff;
    public Buff shouCangbuff;
    public GameObject sanLian;
    public void GetBuff()
    {
        if (useTime == 1)
        {
            print("执行次数：useTime"+useTime);
            useTime--;
            sanLian.SetActive(false);
            OldPlayer.instance.isQiangHua = true;
            OldPlayer.instance.maoLei.SetActive(true);
            GameManager.Instance.money += touBibuff.value;
            GameManager.Instance.moneyBar.SetHealth(GameManager.Instance.money);
            GameManager.Instance.lifeValue += shouCangbuff.value;
            GameManager.Instance.maxHealth += shouCangbuff.value;
            GameManager.Instance.healthBar.AddMaxHealth(GameManager.Instance.maxHealth);
            GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);
        }

    }

}
