// The host's part, which the engine and its scene files do in the real game: builds the scenes 主界面 and 游戏 with the
// objects the scripts expect, wired as the scenes would wire them, and plays them from typed commands, one a line
// (a button's label, `属性 0`-style buttons with an index, `等待 N` for N seconds). It adds no game rule.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class 宿主
{
    /// <summary>
    /// Seconds per frame, so `等待 6` runs 6 / 0.1 = 60 frames.
    /// </summary>
    const float 帧时长 = 0.1f;
    /// <summary>
    /// Rows under these containers are labelled in 画面 by container name and row index, so a bag
    /// item's 名称 label prints as 背包 0.
    /// </summary>
    static readonly string[] 列表 = { "玩家队伍", "敌人队伍", "背包", "武器", "防具", "首饰", "护身符" };
    /// <summary>
    /// Each button object with its action. The map is rebuilt with every scene and is matched and
    /// listed by object name.
    /// </summary>
    static readonly Dictionary<GameObject, Action> 按钮 = new Dictionary<GameObject, Action>();
    static Transform 物品父物体, 装备栏;
    static Text 战斗日志;
    /// <summary>
    /// Characters of the battle log already printed; reset with every scene.
    /// </summary>
    static int 已显示日志;

    /// <summary>
    /// Prints a screen after each command until 已退出 is set or input ends.
    /// </summary>
    public static void Main()
    {
        Console.Write(启动());
        string 命令;
        while (!引擎.已退出 && (命令 = Console.ReadLine()) != null) Console.Write(执行(命令));
    }

    public static string 启动()
    {
        引擎.已退出 = false;
        引擎.场景构建器 = 构建场景;
        引擎.加载("主界面");
        // One frame so the menu's scripts run Awake and Start before the first screen.
        引擎.运行一帧(帧时长);
        return 画面();
    }

    public static string 执行(string 命令)
    {
        var 词 = 命令.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (词.Length == 2 && 词[0] == "等待" && int.TryParse(词[1], out int 秒))
        {
            for (int i = 0; i < 秒 / 帧时长; i++) 引擎.运行一帧(帧时长);
            return 画面();
        }
        // One word names a button; two words name an item or slot button by index. A hidden or
        // missing button gives null.
        Action 点击 = 词.Length == 1 ? 按钮.FirstOrDefault(p => p.Key.name == 词[0] && 可见(p.Key)).Value
            : 词.Length == 2 ? 物品按钮(词[0], 词[1]) : null;
        if (点击 == null) return $"屏幕上没有按钮: {命令}\n";
        引擎.运行一帧(帧时长, 点击);
        return 画面();
    }

    /// <summary>
    /// 活动物体 skips inactive objects and everything under them, so a row of a closed bag is not
    /// visible.
    /// </summary>
    static bool 可见(GameObject g) => 引擎.活动物体.Contains(g);

    /// <summary>The buttons of bag item N (属性, 装备, 出售) and of the display in slot S (装备栏属性, 脱下).</summary>
    static Action 物品按钮(string 名字, string 序号文本)
    {
        if (!int.TryParse(序号文本, out int n) || n < 0 || 装备栏 == null) return null;
        bool 栏 = 名字 is "装备栏属性" or "脱下";
        var 容器 = !栏 ? 物品父物体 : n < 装备栏.childCount ? 装备栏.GetChild(n) : null;
        // A slot holds its display as child 0: `脱下 2` takes slot 首饰, then its first child.
        if (栏) n = 0;
        if (容器 == null || n >= 容器.childCount || !可见(容器.GetChild(n).gameObject)) return null;
        var g = 容器.GetChild(n).gameObject;
        return 名字 switch
        {
            "属性" => g.GetComponent<物品属性按钮>().物品属性按钮方法,
            "装备" => g.GetComponent<物品装备按钮>().装备方法,
            "出售" => g.GetComponent<物品出售按钮>().物品出售按钮方法,
            "装备栏属性" => g.GetComponent<装备栏属性按钮>().属性按钮方法,
            "脱下" => g.GetComponent<装备栏脱下按钮>().脱下装备方法,
            _ => null
        };
    }

    /// <summary>Every active label, the battle log's new lines only, then the buttons on the screen.</summary>
    static string 画面()
    {
        var 屏幕 = new StringBuilder("----\n");
        foreach (var g in 引擎.活动物体)
        {
            var 标签 = g.GetComponent<Text>();
            if (string.IsNullOrEmpty(标签?.text)) continue;
            string 文本 = Regex.Replace(标签.text, "<[^>]*>", "");
            if (标签 == 战斗日志)
            {
                // Only the log's new tail is printed. If the text got shorter, Math.Min keeps
                // Substring in range and nothing is printed.
                屏幕.Append(文本.Substring(Math.Min(已显示日志, 文本.Length)));
                已显示日志 = 文本.Length;
                continue;
            }
            var 容器 = g.transform.parent?.parent;
            // A label two levels below a listed container prints as that container plus its
            // parent's index, such as 首饰 0 for a slot display's 装备 label.
            string 名称 = 容器 != null && 列表.Contains(容器.gameObject.name) ? $"{容器.gameObject.name} {g.transform.parent.GetSiblingIndex()}" : g.name;
            屏幕.AppendLine($"{名称}: {文本}");
        }
        return 屏幕.AppendLine("按钮: " + string.Join(" ", 按钮.Keys.Where(可见).Select(b => b.name))).ToString();
    }

    static GameObject 物体(string 名字, GameObject 父 = null, bool 显示 = true)
    {
        var g = new GameObject(名字);
        if (父 != null) g.transform.SetParent(父.transform);
        g.SetActive(显示);
        return g;
    }

    static Text 标签(string 名字, GameObject 父 = null) => 物体(名字, 父).AddComponent<Text>();

    // a prefab is an asset, not a part of the scene
    static GameObject 预制体(GameObject g)
    {
        引擎.场景.Remove(g);
        return g;
    }

    static void 构建场景(string 名称)
    {
        按钮.Clear();
        已显示日志 = 0;
        if (名称 == "主界面")
        {
            var 开始 = 物体("主界面").AddComponent<StartScript>();
            按钮[物体("开始游戏")] = 开始.开始按钮_方法;
            按钮[物体("退出游戏")] = 开始.OnExitButtonClick;
            return;
        }
        // Built before the other game scripts, so its Awake, which sets 单例, runs first in the
        // frame that starts them.
        物体("玩家管理器").AddComponent<玩家管理器>();
        var 存档 = 物体("玩家存档类").AddComponent<玩家存档类>();
        按钮[物体("返回主界面")] = 存档.退出主界面_方法;

        var 战斗 = 物体("战斗").AddComponent<战斗脚本>();
        战斗日志 = 战斗.战斗信息_标签 = 标签("战斗信息");
        战斗.地图信息_标签 = 标签("地图信息");
        战斗.进度信息_标签 = 标签("进度信息");
        战斗.等级信息_标签 = 标签("等级信息");
        战斗.金钱信息_标签 = 标签("金钱信息");
        战斗.玩家队伍面板 = 物体("玩家队伍").transform;
        战斗.敌人队伍面板 = 物体("敌人队伍").transform;
        var 血条 = 预制体(物体("血条"));
        血条.AddComponent<Slider>();
        物体("背景", 血条);
        物体("填充", 血条);
        物体("攻击计时", 血条).AddComponent<Slider>();
        标签("血量", 血条);
        战斗.血条模板 = 血条;
        // The detail panel starts hidden, and the same object is also given as 词条父物体.
        var 详细 = 物体("物品详细属性", null, false);
        战斗.物品详细属性_物品 = 战斗.词条父物体 = 详细;
        战斗.装备名字 = 标签("装备名字", 详细);
        战斗.装备等级 = 标签("装备等级", 详细);
        战斗.装备品级 = 标签("装备品级", 详细);
        战斗.装备品类 = 标签("装备品类", 详细);
        战斗.词条预制体 = 预制体(标签("词条").gameObject);
        按钮[物体("地图+")] = 战斗.地图加方法;
        按钮[物体("地图-")] = 战斗.地图减方法;
        按钮[物体("进度+")] = 战斗.进度加方法;
        按钮[物体("进度-")] = 战斗.进度减方法;
        物体("战斗文本").AddComponent<战斗文本>().滑动条 = 物体("滑动条").AddComponent<Scrollbar>();

        var 物品栏 = 物体("物品栏").AddComponent<物品栏脚本>();
        物品栏.ui主界面_物体 = 物体("背包界面", null, false);
        物品栏.物品父物体 = 物体("背包", 物品栏.ui主界面_物体);
        物品父物体 = 物品栏.物品父物体.transform;
        物品栏.装备栏界面_物体 = 物体("装备栏", null, false);
        装备栏 = 物品栏.装备栏界面_物体.transform;
        // Slots are created in 玩家装备栏 index order, so a slot's child index is the number used by
        // `装备栏属性 N` and `脱下 N`.
        foreach (var 栏位 in new[] { "武器", "防具", "首饰", "护身符" }) 物体(栏位, 物品栏.装备栏界面_物体).tag = "物品栏";
        var 模版 = 预制体(物体("物品模版"));
        标签("装备", 模版);
        模版.AddComponent<装备栏属性按钮>();
        模版.AddComponent<装备栏脱下按钮>();
        var 物品 = 预制体(物体("物品"));
        标签("名称", 物品);
        物品.AddComponent<物品属性按钮>();
        // The field is not public, so it is set by reflection. If it is renamed, GetField returns
        // null and SetValue throws.
        typeof(物品装备按钮).GetField("物品模版", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(物品.AddComponent<物品装备按钮>(), 模版);
        物品.AddComponent<物品出售按钮>();
        物品栏.物品预制体 = 物品;
        // This is a second object named 背包: this root one is the button, and the one under 背包界面 is
        // the row list.
        按钮[物体("背包")] = 物品栏.打开背包方法;
        // Parented to the bag view, so it is shown only while the bag is open.
        按钮[物体("关闭背包", 物品栏.ui主界面_物体)] = 物品栏.关闭背包方法;
    }
}
