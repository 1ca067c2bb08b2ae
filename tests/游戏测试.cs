/*
 * xUnit tests that play the example's scenes through 宿主.执行 with button commands and waits. They
 * check the screen text, the save behind 玩家管理器.单例 and the progress in 战斗脚本.单例. The constructor
 * points persistentDataPath at a new temporary folder and starts at the main menu, and 进入游戏 moves
 * to the game scene. Tests change a member's stats or the bag directly, then run frames to see the
 * effect.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using 数据;

// the stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scenes the example builds, through its buttons and frames, with a fresh save folder.</summary>
public class 游戏测试
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own empty save folder.
    /// </summary>
    readonly string 存档目录 = Directory.CreateTempSubdirectory().FullName;

    public 游戏测试()
    {
        // Set before 启动 so the save is read from and written to this folder.
        Application.persistentDataPath = 存档目录;
        宿主.启动();
    }

    static 玩家存档 玩家 => 玩家管理器.单例.玩家;
    static 玩家数据 英雄 => 玩家.玩家数据[0];

    /// <summary>
    /// Clicks 开始游戏, then waits ten frames so the game scene's scripts have started before a test
    /// reads them.
    /// </summary>
    static void 进入游戏()
    {
        宿主.执行("开始游戏");
        宿主.执行("等待 1");
    }

    [Fact]
    public void 开始游戏进入游戏_退出游戏退出()
    {
        进入游戏();
        Assert.Contains(玩家管理器.单例.gameObject, 引擎.活动物体);
        Assert.Contains(战斗脚本.单例.gameObject, 引擎.活动物体);
        Assert.Contains("按钮: 开始游戏 退出游戏", 宿主.执行("返回主界面"));
        宿主.执行("退出游戏");
        Assert.True(引擎.已退出);
    }

    [Fact]
    public void 首次启动写入默认英雄_返回主界面保存_再次启动读取()
    {
        进入游戏();
        Assert.True(File.Exists(Path.Combine(存档目录, "存档数据.valdara")));
        Assert.Equal(1, 英雄.等级);
        Assert.Equal(2, 英雄.攻击);
        var 第一次 = 玩家;
        英雄.等级 = 7;
        玩家.玩家装备.Add(new 装备数据 { 装备名称 = "天石刀", 装备基础词条 = { [2] = 3.5f } });
        玩家.玩家装备栏[1] = 玩家.玩家装备[0];
        宿主.执行("返回主界面");
        进入游戏();
        // A new object shows the data came back from the file. Assert.Same below checks that slot
        // 1 and the bag entry are still one object after loading.
        Assert.NotSame(第一次, 玩家);
        Assert.Equal(2, 英雄.攻击);
        Assert.Equal(7, 英雄.等级);
        Assert.Equal("天石刀", Assert.Single(玩家.玩家装备).装备名称);
        Assert.Equal(3.5f, 玩家.玩家装备[0].装备基础词条[2]);
        Assert.Same(玩家.玩家装备[0], 玩家.玩家装备栏[1]);
        Assert.Null(玩家.玩家装备栏[0]);
    }

    [Fact]
    public void 战斗_五秒后双方显示血量_阵亡的队员不攻击也不算队伍输()
    {
        进入游戏();
        英雄.攻击 = 0;
        // A second member with negative maximum health counts as dead. With the hero's attack at
        // 0, the enemy staying at 11/11 shows that the dead member, with attack 5, never struck.
        玩家.玩家数据.Add(new 玩家数据 { 最大生命值 = -100, 攻击 = 5, 攻击间隔 = 1 });
        var 画面 = 宿主.执行("等待 6");
        Assert.Matches(@"玩家队伍 0: [\d.-]+/10\n", 画面);
        Assert.Contains("玩家队伍 1: -100/-100\n", 画面);
        Assert.Contains("敌人队伍 0: 11/11\n", 画面);
    }

    [Fact]
    public void 战斗胜利_经验等级物品进度增加()
    {
        进入游戏();
        英雄.攻击 = 1000;
        英雄.最大生命值 = 1000;
        var 画面 = 宿主.执行("等待 30");
        Assert.True(英雄.等级 > 1);
        Assert.NotEmpty(玩家.玩家装备);
        Assert.True(战斗脚本.单例.系统.进度记录 > 1);
        Assert.True(int.Parse(Regex.Match(画面, @"等级信息: 等级:(\d+)\n").Groups[1].Value) > 1);
    }

    [Fact]
    public void 战斗失败_进度大于1时后退()
    {
        进入游戏();
        英雄.最大生命值 = 0.01f;
        宿主.执行("进度+");
        宿主.执行("进度+");
        // After 8 s one loss has stepped progress down to 2; 30 s more bring it to 1 and no lower.
        宿主.执行("等待 8");
        Assert.Equal(2, 战斗脚本.单例.系统.进度记录);
        宿主.执行("等待 30");
        Assert.Equal(1, 战斗脚本.单例.系统.进度记录);
    }

    [Fact]
    public void 地图与进度按钮改变标签()
    {
        进入游戏();
        Assert.Contains("地图信息: 地图:石爪山脉\n", 宿主.执行("等待 6"));
        宿主.执行("地图+");
        var 画面 = 宿主.执行("等待 6");
        Assert.Contains("地图信息: 地图:塔是2\n", 画面);
        Assert.Contains("进度信息: 进度:塔是2-1\n", 画面);
        宿主.执行("进度+");
        Assert.Contains("进度信息: 进度:塔是2-2\n", 宿主.执行("等待 6"));
        宿主.执行("进度-");
        Assert.Contains("进度信息: 进度:塔是2-1\n", 宿主.执行("等待 6"));
        宿主.执行("地图-");
        Assert.Contains("地图信息: 地图:石爪山脉\n", 宿主.执行("等待 6"));
    }

    [Fact]
    public void 背包列出物品名称_关闭背包隐藏()
    {
        进入游戏();
        玩家.玩家装备.Add(战斗脚本.单例.装备生成(1));
        玩家.玩家装备.Add(战斗脚本.单例.装备生成(1));
        var 画面 = 宿主.执行("背包");
        Assert.Contains($"背包 0: {玩家.玩家装备[0].装备名称}\n", 画面);
        Assert.Contains($"背包 1: {玩家.玩家装备[1].装备名称}\n", 画面);
        Assert.DoesNotContain("背包 0", 宿主.执行("关闭背包"));
        // Reopening with two items shows no row 2, so rows are not added twice.
        Assert.DoesNotContain("背包 2", 宿主.执行("背包"));
    }

    [Fact]
    public void 属性显示名称等级品级品类与每条词条()
    {
        进入游戏();
        玩家.玩家装备.Add(new 装备数据 { 装备名称 = "白银剑", 装备品类 = 1, 装备品级 = 2, 装备等级 = 3, 装备基础词条 = { [0] = 2, [1] = 3 }, 装备额外词条 = { [6] = 4 } });
        玩家.玩家装备.Add(new 装备数据 { 装备名称 = "黄金刀", 装备品类 = 3, 装备品级 = 4, 装备等级 = 1 });
        宿主.执行("背包");
        var 画面 = 宿主.执行("属性 0");
        foreach (var 行 in new[] { "装备名字: 白银剑", "装备等级: 3级", "装备品级: 蓝色", "装备品类: 防具" }) Assert.Contains(行 + "\n", 画面);
        // All three entries, keys 0, 1 and 6, print as 生命 lines, and key 1 with value 3 prints as
        // 生命+3.
        Assert.Equal(3, Regex.Matches(画面, "词条: 生命").Count);
        Assert.Contains("词条: 生命+3\n", 画面);
        画面 = 宿主.执行("属性 1");
        Assert.Contains("装备品类: 护身符\n", 画面);
        Assert.DoesNotContain("词条: ", 画面);
    }

    [Fact]
    public void 装备放入品类的栏位_装备栏属性显示()
    {
        进入游戏();
        var 物品 = new 装备数据 { 装备名称 = "黑金锤", 装备品类 = 2 };
        玩家.玩家装备.Add(物品);
        宿主.执行("背包");
        Assert.Contains("首饰 0: 黑金锤\n", 宿主.执行("装备 0"));
        Assert.Same(物品, 玩家.玩家装备栏[2]);
        Assert.Contains("装备名字: 黑金锤\n", 宿主.执行("装备栏属性 2"));
        Assert.DoesNotContain("首饰 0", 宿主.执行("脱下 2"));
        // After 脱下 the slot holds an entry with no name instead of null, and the item stays in the
        // bag once.
        Assert.Null(玩家.玩家装备栏[2].装备名称);
        Assert.Same(物品, Assert.Single(玩家.玩家装备));
    }

    [Fact]
    public void 出售移出背包并重绘_得到价格()
    {
        进入游戏();
        var 卖出 = 战斗脚本.单例.装备生成(1);
        玩家.玩家装备.Add(卖出);
        var 留下 = new 装备数据 { 装备名称 = "陨石枪" };
        玩家.玩家装备.Add(留下);
        宿主.执行("背包");
        var 画面 = 宿主.执行("出售 0");
        Assert.Equal(new[] { 留下 }, 玩家.玩家装备);
        Assert.Contains("背包 0: 陨石枪\n", 画面);
        Assert.DoesNotContain("背包 1", 画面);
        Assert.True(卖出.装备价格 > 0);
        Assert.Equal(卖出.装备价格, 英雄.金钱);
        Assert.Contains($"金钱信息: 金钱:{英雄.金钱}\n", 宿主.执行("等待 6"));
    }
}
