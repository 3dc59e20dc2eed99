/*
 * Shows an integer on a UI Slider and, when a Text is assigned, as a number. SetMaxHealth fills
 * the bar to a new maximum, while SetHealth moves only the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{

    public Slider slider;
    public Text bloodNum; //显示血量数值

    //首次设置当前和最大值
    public void SetMaxHealth (int health)
    {
        slider.maxValue = health;
        slider.value = health;
        if(null != bloodNum)
            bloodNum.text = health.ToString();
    }

    //设置值
    public void SetHealth(int health) 
    {
        slider.value = health;
        if (null != bloodNum)
            bloodNum.text = health.ToString();
    }
    //加上最大生命值
    public void AddMaxHealth(int health)
    {
        slider.maxValue = health;
    }
}
