/*
 * Groups one enemy's health label, health and attack-timer sliders, and its data.
 */
using UnityEngine.UI;
using 数据;

public class 敌人队伍
{
    public Text 敌人血量数值_标签;
    public Slider 敌人血量条;
    public Slider 敌人攻击计时;
    public 敌人数据 敌人数据;
}
