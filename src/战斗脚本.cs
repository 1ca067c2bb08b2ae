/*
 * Runs an automatic idle battle loop. While no fight is active, Update counts 计时 up to 定时, refills
 * every player's health, builds health-bar rows for the player party and one to three enemies, and
 * sets 战斗中. During a fight, each frame advances both sides' attack timers, applies hits to the
 * first living target, refreshes bars and labels, then judges the result. A win clears the panels,
 * grants experience and usually a random item, and advances 系统.进度记录. A loss steps it back. The
 * static 单例 lets the item buttons reach 查看属性.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using 数据;

public class 战斗脚本 : MonoBehaviour
{
    /// <summary>
    /// UI更新 reads this with 关卡记录 - 1, so stage 1 shows entry 0 and only stages 1 to 10 have a name.
    /// </summary>
    private string[] 地图名称 = { "石爪山脉", "塔是2", "泰达希尔", "贫瘠之地", "千针石林", "安戈洛环形山", "雷霆崖", "黑暗深渊", "黑石塔", "诺莫瑞根" };
    /// <summary>
    /// 装备生成(float) names loot as one random 武器材料 entry followed by one random 武器类型 entry, e.g.
    /// indices 0 and 1 give 青铜剑.
    /// </summary>
    private string[] 武器材料 = { "青铜", "白银", "黄金", "黑金", "陨石", "天石" };
    private string[] 武器类型 = { "枪", "剑", "刀", "锤", "盾" };
    private string[] 武器特性 = { "敏捷", "雷电" };

    /// <summary>
    /// Assigned in Start; the item and slot buttons call 查看属性 through it, so it is null until this
    /// component has started.
    /// </summary>
    public static 战斗脚本 单例;
    /// <summary>
    /// Prefab cloned once per combatant: its root Slider is the health bar, child 2 holds the
    /// attack-timer Slider and child 3 the Text for health numbers.
    /// </summary>
    public GameObject 血条模板;
    public GameObject 物品详细属性_物品;
    public Text 战斗信息_标签;
    public Text 等级信息_标签;
    public Text 金钱信息_标签;
    public Text 地图信息_标签;
    public Text 进度信息_标签;

    // 新装备
    private 装备数据 新装备;

    public Text 装备名字;
    public Text 装备等级;
    public Text 装备品级;
    public Text 装备品类;

    // 敌人，玩家队伍
    public List<敌人队伍> 敌人队伍 = new List<敌人队伍>();
    public List<玩家队伍> 玩家队伍 = new List<玩家队伍>();

    public Transform 敌人队伍面板;
    public Transform 玩家队伍面板;
    // 玩家
    public 玩家数据 玩家;
    // 敌人
    public 敌人数据 敌人;

    // 系统数据
    public 系统数据 系统;
    

    /// <summary>
    /// Selects the Update branch: true runs the fight every frame, false counts down to spawning
    /// the next fight.
    /// </summary>
    public bool 战斗中 = false;

    public bool 加载完成 = false;

    public int 序号 = 0;

    public bool 战斗结果=false;

    /// <summary>
    /// 计时 accumulates idle seconds; when it reaches 定时 (5 by default) the next fight spawns and 计时
    /// returns to 0.
    /// </summary>
    public float 计时 = 0f;
    public float 定时 = 5f;

    float 玩家队伍血量 = 0f;
    float 敌人队伍血量 = 0f;

    public GameObject 词条预制体;
    public GameObject 词条父物体;

    void Start()
    {
        单例 = this;

        // Start always puts stage and progress back to 1, so the first fight uses map entry 0 at
        // step 1.
        系统 = new 系统数据();
        系统.关卡记录 = 1;
        系统.进度记录 = 1;
    }


    /// <summary>
    /// 获取怪物属性
    /// </summary>
    /// <param name="关卡数"></param>
    /// <returns></returns>
    敌人数据 获取怪物数据(float 关卡数)
    {
        // Health is 10 + 关卡数 and attack 1 + 关卡数/10, so 关卡数 3 gives 13 health and 1.3 attack.
        // Integer Random.Range(3, 5) excludes 5, so the interval is 3 or 4 seconds, and 攻击计时
        // starting at 1 brings the first hit one second early.
        return new 敌人数据
        {
            等级 = 1,
            经验 = 0,
            伤害 = 1,
            坚韧 = 0,
            生命值 = 10 + 关卡数,
            最大生命值 = 10 + 关卡数,
            攻击 = 1 + (关卡数/10f),
            攻击间隔 = UnityEngine.Random.Range(3, 5),
            攻击计时 = 1,
            法术伤害 = 0,
            暴击率 = 0,
            闪避 = 0,
            减少被暴击概率 = 0,
            力量 = 1,
            敏捷 = 1,
            体质 = 1,
            智力 = 1 
        };
    }

    /// <summary>
    /// 装备生成 测试使用
    /// </summary>
    public void 装备生成()
    {
        新装备 = new 装备数据();
        新装备.装备id = 1;
        新装备.装备名称 = "木剑";

        新装备.装备品类 = 0;

        新装备.装备品级 = 4;

        新装备.装备等级 = 1;

        // Adds one base stat per grade level under a distinct key; the retry loop ends because 4
        // keys fit among the 6 values 0–5 that Range(0, 6) returns.
        for (int i = 0; i < 新装备.装备品级; i++)
        {
            bool b =true;
            while (b)
            {
                int a = UnityEngine.Random.Range(0, 6);
                float v = UnityEngine.Random.Range(1f, 5.5f);
                if (!新装备.装备基础词条.ContainsKey(a))
                {
                    新装备.装备基础词条.Add(a, v);
                    b = false;
                }
            }
        }
        // With the grade fixed at 4 this block always runs, adding 4 extra stats under distinct
        // keys 6–11.
        if (新装备.装备品级>=1)
        {
            for (int i = 0; i < 新装备.装备品级; i++)
            {
                bool b = true;
                while (b)
                {
                    int a = UnityEngine.Random.Range(6, 12);
                    float v = UnityEngine.Random.Range(1f, 5.5f);
                    if (!新装备.装备额外词条.ContainsKey(a))
                    {
                        新装备.装备额外词条.Add(a, v);
                        b = false;
                    }
                }
            }
        }

    }

    public void 查看属性(装备数据 装备)
    {
        物品详细属性_物品.SetActive(true);
        装备名字.text = 装备.装备名称;
        装备等级.text = 装备.装备等级 + "级";
        // Only categories 0–3 and grades 0–4 are mapped; any other value leaves the text from the
        // item shown before.
        if (装备.装备品类 == 0)
        {
            装备品类.text = "武器";
        }
        else if (装备.装备品类 == 1)
        {
            装备品类.text = "防具";
        }
        else if (装备.装备品类 == 2)
        {
            装备品类.text = "首饰";
        }
        else if (装备.装备品类 == 3)
        {
            装备品类.text = "护身符";
        }
        if (装备.装备品级 == 0)
        {
            装备品级.text = "白色";
        }
        else if (装备.装备品级 == 1)
        {
            装备品级.text = "绿色";
        }
        else if (装备.装备品级 == 2)
        {
            装备品级.text = "蓝色";
        }
        else if (装备.装备品级 == 3)
        {
            装备品级.text = "紫色";
        }
        else if (装备.装备品级 == 4)
        {
            装备品级.text = "金色";
        }
        // The first four children are fixed rows; only stat rows added by earlier calls, from
        // index 4 on, are removed. Destroy is deferred to the end of the frame, so childCount does
        // not shrink mid-loop.
        if (词条父物体.transform.childCount>4)
        {
            for (int i = 4; i < 词条父物体.transform.childCount; i++)
            {
                Destroy(词条父物体.transform.GetChild(i).gameObject);
            }
        }
        if (装备.装备基础词条.Count > 0)
        {
            foreach (var kvp in 装备.装备基础词条)
            {
                Debug.Log("Key: " + kvp.Key + ", Value: " + kvp.Value);
            }
            foreach (var kvp in 装备.装备基础词条)
            {
                // One row per stored stat, appended after the fixed rows in the dictionary's
                // enumeration order.
                GameObject child = Instantiate(词条预制体);
                child.transform.SetParent(词条父物体.transform);
                if (kvp.Key==0)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if(kvp.Key == 1)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 2)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 3)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 4)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 5)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
            }
        }

        if (装备.装备额外词条.Count > 0)
        {
            foreach (var kvp in 装备.装备额外词条)
            {
                Debug.Log("Key: " + kvp.Key + ", Value: " + kvp.Value);
            }
            foreach (var kvp in 装备.装备额外词条)
            {
                GameObject child = Instantiate(词条预制体);
                child.transform.SetParent(词条父物体.transform);
                if (kvp.Key == 6)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 7)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 8)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 9)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 10)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
                else if (kvp.Key == 11)
                {
                    child.GetComponent<Text>().text = "生命+" + kvp.Value;
                }
            }
        }
    }

    /// <summary>
    /// UI更新
    /// </summary>
    public void UI更新()
    {
        // Any exception, such as a 关卡记录 outside 1–10, is printed and ends this refresh for the
        // frame.
        try
        {
            //玩家血条更新
            foreach (var 玩家 in 玩家队伍)
            {
                玩家.玩家血量数值_标签.text = $"{玩家.玩家数据.生命值}/{玩家.玩家数据.最大生命值}";
                // The bar takes the health fraction, e.g. 7.5 of 10 gives 0.75; the Slider clamps
                // negative health to its minimum.
                玩家.玩家血量条.value = 玩家.玩家数据.生命值 / 玩家.玩家数据.最大生命值;
            }
            //敌人血条更新
            foreach (var 敌人 in 敌人队伍)
            {
                敌人.敌人血量数值_标签.text = $"{敌人.敌人数据.生命值}/{敌人.敌人数据.最大生命值}";
                敌人.敌人血量条.value = 敌人.敌人数据.生命值 / 敌人.敌人数据.最大生命值;
            }
            string 战场 = 地图名称[Convert.ToInt32(系统.关卡记录) - 1];
            地图信息_标签.text = "地图:" + 战场;
            等级信息_标签.text = "等级:" + 玩家管理器.单例.玩家.玩家数据[0].等级;
            金钱信息_标签.text = "金钱:" + 玩家管理器.单例.玩家.玩家数据[0].金钱;
            进度信息_标签.text = "进度:" + 战场 + "-" + 系统.进度记录;
        }
        catch (Exception e)
        {
            print(e);
        }

    }
    public void 地图加方法()
    {
        // Changing map restarts at step 1 and drops the current fight; the idle branch of Update
        // spawns a new one after 定时 seconds.
        系统.关卡记录 += 1;
        系统.进度记录 = 1;
        清理队伍面板();
        战斗中 = false;
        玩家队伍.Clear();
        敌人队伍.Clear();
    }
    public void 地图减方法()
    {
        // Stage never goes below 1 here, keeping the 地图名称 lookup at index 0 or above.
        if (系统.关卡记录 > 1)
        {
            系统.关卡记录 -= 1;
        }
        系统.进度记录 = 1;
        清理队伍面板();
        战斗中 = false;
        玩家队伍.Clear();
        敌人队伍.Clear();
    }
    public void 进度加方法()
    {
        系统.进度记录 += 1;
        清理队伍面板();
        战斗中 = false;
        玩家队伍.Clear();
        敌人队伍.Clear();
    }
    public void 进度减方法()
    {
        系统.进度记录 -= 1;
        清理队伍面板();
        战斗中 = false;
        玩家队伍.Clear();
        敌人队伍.Clear();
    }

    public void 玩家战斗逻辑()
    {
        foreach (var 玩家 in 玩家队伍)
        {
            // Each timer gains the frame time and its bar shows the fraction, e.g. 0.5 of a
            // 1-second interval fills half.
            玩家.玩家数据.攻击计时 += Time.deltaTime;
            玩家.玩家攻击计时.value = (玩家.玩家数据.攻击计时 / 玩家.玩家数据.攻击间隔);
            // A living player with a full timer hits only the first enemy above 0 health; the
            // timer resets even when no enemy is left alive.
            if (玩家.玩家数据.攻击计时 >= 玩家.玩家数据.攻击间隔 && 玩家.玩家数据.生命值 > 0)
            {
                foreach (var 敌人 in 敌人队伍)
                {
                    if (敌人.敌人数据.生命值 > 0)
                    {
                        敌人.敌人数据.生命值 -= 玩家.玩家数据.攻击;
                        break;
                    }
                }
                玩家.玩家数据.攻击计时 = 0;
                序号 += 1;
                // hh gives a 12-hour clock; the rich-text tags colour the line and enlarge the
                // damage, shown to one decimal.
                战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + $"<color=green>玩家进行攻击，造成<size=50><color=red>{玩家.玩家数据.攻击.ToString("0.0")}</color></size>点伤害!</color>{序号}\n";
            }
        }

    }

    public void 敌人战斗逻辑()
    {
        foreach (var 敌人 in 敌人队伍)
        {
            敌人.敌人数据.攻击计时 += Time.deltaTime;
            敌人.敌人攻击计时.value = (敌人.敌人数据.攻击计时 / 敌人.敌人数据.攻击间隔);
            // Mirrors the player logic: a living enemy with a full timer hits only the first
            // living player.
            if (敌人.敌人数据.攻击计时 >= 敌人.敌人数据.攻击间隔 && 敌人.敌人数据.生命值 > 0)
            {
                foreach (var 玩家 in 玩家队伍)
                {
                    if (玩家.玩家数据.生命值 > 0)
                    {
                        玩家.玩家数据.生命值 -= 敌人.敌人数据.攻击;
                        break;
                    }
                }
                敌人.敌人数据.攻击计时 = 0;
                序号 += 1;
                战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + $"<color=green>敌人进行攻击，造成<size=50><color=red>{敌人.敌人数据.攻击.ToString("0.0")}</color></size>点伤害!</color>{序号}\n";
            }
        }
    }

    /// <summary>
    /// 清理队伍面板
    /// </summary>
    void 清理队伍面板()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed and every child
        // is visited.
        if (敌人队伍面板.childCount>0)
        {
            for (int i = 0; i < 敌人队伍面板.childCount; i++)
            {
                Destroy(敌人队伍面板.GetChild(i).gameObject);
            }
        }
        if (玩家队伍面板.childCount > 0)
        {
            for (int i = 0; i < 玩家队伍面板.childCount; i++)
            {
                Destroy(玩家队伍面板.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// 双方装载
    /// </summary>
    void 加载战斗双方()
    {
        // One row per entry in the managed player list; entry i is bound to row i.
        for (int i = 0; i < 玩家管理器.单例.玩家.玩家数据.Count; i++)
        {
            玩家队伍 玩家Temp = new 玩家队伍();
            var go = Instantiate(血条模板);
            go.transform.SetParent(玩家队伍面板);
            玩家Temp.玩家血量数值_标签 = go.transform.GetChild(3).GetComponent<Text>();
            玩家Temp.玩家血量条 = go.transform.GetComponent<Slider>();
            玩家Temp.玩家攻击计时 = go.transform.GetChild(2).GetComponent<Slider>();
            玩家队伍.Add(玩家Temp);
            玩家队伍[i].玩家数据 = 玩家管理器.单例.玩家.玩家数据[i];
        }
        // Integer Range excludes the upper bound, so each fight has 1 to 3 enemies, drawn from the
        // current 关卡记录 and with bars mirrored to fill from the right.
        int m = UnityEngine.Random.Range(1, 4);
        for (int i = 0; i < m; i++)
        {
            敌人队伍 敌人Temp = new 敌人队伍();
            var go = Instantiate(血条模板);
            go.transform.SetParent(敌人队伍面板);
            敌人Temp.敌人血量数值_标签 = go.transform.GetChild(3).GetComponent<Text>();
            敌人Temp.敌人血量条 = go.transform.GetComponent<Slider>();
            敌人Temp.敌人血量条.direction = Slider.Direction.RightToLeft;
            敌人Temp.敌人攻击计时 = go.transform.GetChild(2).GetComponent<Slider>();
            敌人Temp.敌人攻击计时.direction = Slider.Direction.RightToLeft;
            敌人队伍.Add(敌人Temp);
            敌人队伍[i].敌人数据 = 获取怪物数据(系统.关卡记录);
        }
    }
    //胜利判断
    //生成奖励
    //下一关
    public void 胜负判断()
    {
        玩家队伍血量 = 0;
        敌人队伍血量 = 0;

        foreach (var 敌人 in 敌人队伍)
        {
            // Clamping each member at 0 keeps an overkilled one from hiding another's health: −6
            // and 5 sum to 5, where a raw sum of −1 would count as defeated.
            敌人队伍血量 += Math.Max(0, 敌人.敌人数据.生命值);
        }
        foreach (var 玩家 in 玩家队伍)
        {
            玩家队伍血量 += Math.Max(0, 玩家.玩家数据.生命值);
        }
        // The enemy check comes first, so if both parties reach 0 in the same frame the player
        // wins.
        if (敌人队伍血量 <= 0)
        {
            print("玩家胜利");
            战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + "<size=60><color=red>玩家胜利!</color></size>\n";
            清理队伍面板();
            战斗中 = false;
            玩家队伍.Clear();
            敌人队伍.Clear();

            // The reward uses 进度记录, the step number, not the stage.
            奖励生产计算(系统.进度记录);
            战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + "<size=60><color=red>获得奖励!</color></size>\n";
            系统.进度记录 += 1;
            // The stage advances once progress reaches 关卡记录 × 10; progress is not reset, so stage
            // 1 ends at step 10 and stage 2 at step 20.
            if (系统.进度记录 >= 系统.关卡记录 * 10)
            {
                系统.关卡记录 += 1;
            }
        }
        else if (玩家队伍血量 <= 0)
        {
            print("敌人胜利");
            战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + "<size=60><color=red>失败再来!</color></size>\n";
            清理队伍面板();
            战斗中 = false;
            玩家队伍.Clear();
            敌人队伍.Clear();
            // A loss steps progress back by one, never below 1.
            if (系统.进度记录 >1)
            {
                系统.进度记录 -= 1;
            }
            if (系统.进度记录 >= 系统.关卡记录 * 10)
            {
                系统.关卡记录 += 1;
            }
        }
    }
    /// <summary>
    /// 计时方法
    /// </summary>
    void 计时方法()
    {
        // When 计时 reaches 定时 every player is healed to full before the new parties are built.
        计时 += Time.deltaTime;
        if (计时 >= 定时)
        {
            计时 = 0;
            for (int i = 0; i < 玩家管理器.单例.玩家.玩家数据.Count;i++)
            {
                玩家管理器.单例.玩家.玩家数据[i].生命值= 玩家管理器.单例.玩家.玩家数据[i].最大生命值;
            }
            加载战斗双方();
            战斗中 = true;
        }
    }

    /// <summary>
    /// 战利品生成
    /// </summary>
    /// <returns></returns>
    public 装备数据 装备生成(float 关卡数)
    {
        新装备 = new 装备数据();
        // Integer Range excludes the upper bound: id 1000–9998, category 0–3, grade 0–4.
        新装备.装备id=UnityEngine.Random.Range(1000,9999);
        新装备.装备品类= UnityEngine.Random.Range(0, 4);
        新装备.装备品级= UnityEngine.Random.Range(0, 5);
        // Integer division truncates toward zero, so 关卡数 1–19 give level 2 ((1 − 10) / 10 = 0) and
        // 20–29 give level 3.
        新装备.装备等级= (Convert.ToInt32(关卡数) - 10) /10 + 2;
        // Price scales with level and grade, e.g. level 2 at grade 3 sells for 2 × 4 = 8.
        新装备.装备价格= 新装备.装备等级 * (新装备.装备品级 + 1);
        // Adds 0 to 4 base stats under distinct keys 0–5; grade 1 or higher then adds exactly one
        // extra stat keyed 6–11.
        int m = UnityEngine.Random.Range(0, 5);
        for (int i = 0; i < m; i++)
        {
            bool b = true;
            while (b)
            {
                int a = UnityEngine.Random.Range(0, 6);
                float v = UnityEngine.Random.Range(1f, 5.5f);
                if (!新装备.装备基础词条.ContainsKey(a))
                {
                    新装备.装备基础词条.Add(a, v);
                    b = false;
                }
            }
        }
        if (新装备.装备品级>=1)
        {
            bool v= true;
            while (v)
            {
                int x = UnityEngine.Random.Range(6, 12);
                float s = UnityEngine.Random.Range(1f, 5.5f);
                if (!新装备.装备额外词条.ContainsKey(x))
                {
                    新装备.装备额外词条.Add(x,s);
                    v = false;
                }
            }
        }
        新装备.装备名称= 武器材料[UnityEngine.Random.Range(0, 武器材料.Length)]+ 武器类型[UnityEngine.Random.Range(0,武器类型.Length)];
        return 新装备;
    }
    /// <summary>
    /// 奖励生成
    /// </summary>
    /// <param name="关卡数"></param>
    void 奖励生产计算(float 关卡数)
    {
        for (int i = 0; i < 玩家管理器.单例.玩家.玩家数据.Count;i++)
        {
            // Each player gains 关卡数 + 100 experience, e.g. 103 at step 3, followed by one level
            // check.
            玩家管理器.单例.玩家.玩家数据[i].经验 += 关卡数 + 100;
            玩家经验计算(玩家管理器.单例.玩家.玩家数据[i].经验, i);
        }
        // Range(0, 100) returns 0–99, so loot drops in 99 of 100 wins.
        if (UnityEngine.Random.Range(0,100)<99)
        {
            
            装备数据 装备 = 装备生成(关卡数);
            玩家管理器.单例.玩家.玩家装备.Add(装备);
            print("玩家获得一件装备");
            string a = string.Format("<size=60>\n{0}\n{1}\n{2}</size>", 装备.装备名称, 装备.装备等级, 装备.装备品级);
            print(a);
            战斗信息_标签.text += DateTime.Now.ToString("hh:mm:ss") + "<size=60><color=red>玩家获得一件装备!</color></size>" + a + "级\n";
        }
    }

    void 玩家经验计算(float 经验, int 序号)
    {
        // At most one level per call: a level costs 等级 × 10 experience, so level 1 with 101
        // becomes level 2 with 91 left toward the next check. The parameter 序号 is a player index
        // that hides the field.
        if (经验 >= 玩家管理器.单例.玩家.玩家数据[序号].等级 * 10)
        {
            玩家管理器.单例.玩家.玩家数据[序号].经验 -= 玩家管理器.单例.玩家.玩家数据[序号].等级 * 10;
            玩家管理器.单例.玩家.玩家数据[序号].等级 += 1;
            玩家管理器.单例.玩家.玩家数据[序号].力量 += 1;
            玩家管理器.单例.玩家.玩家数据[序号].敏捷 += 1;
            玩家管理器.单例.玩家.玩家数据[序号].体质 += 1;
            玩家管理器.单例.玩家.玩家数据[序号].智力 += 1;
            玩家管理器.单例.玩家.玩家数据[序号].攻击 += 0.5f;
            玩家管理器.单例.玩家.玩家数据[序号].最大生命值 += 1.5f;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A fight frame always runs in the same order: players attack, enemies attack, bars
        // refresh, then the result is judged on the health left after both attacks.
        if (战斗中==true)
        {
            if (加载完成 == false)
            {
                
                加载完成 = true;
            }
            玩家战斗逻辑();
            敌人战斗逻辑();
            UI更新();
            胜负判断();
        }
        else
        {
            加载完成 = false;
            计时方法();
        }

    }
}
