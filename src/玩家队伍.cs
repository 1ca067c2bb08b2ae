/*
 * Groups one player member's health label, health and attack-timer sliders, and its data.
 */
using UnityEngine.UI;
using 数据;

public class 玩家队伍
{
    public Text 玩家血量数值_标签;
    public Slider 玩家血量条;
    public Slider 玩家攻击计时;
    public 玩家数据 玩家数据;
}
