/*
 * Plain data for saves and fighters: 系统数据 holds 关卡记录, 进度记录 and the saves, and each 玩家存档 holds a
 * team, a bag and four slots of 装备数据. 敌人数据 is the only class here without [Serializable].
 */
using System;
using System.Collections.Generic;

namespace 数据
{
    /// <summary>
    /// 系统数据: 关卡和进度记录, 以及存档文件里的玩家存档列表
    /// </summary>
    [Serializable]
    public class 系统数据
    {
        public float 关卡记录;
        public float 进度记录;
        public List<玩家存档> 玩家存档列表 = new List<玩家存档>();
    }

    /// <summary>
    /// 玩家存档: 队伍, 背包和四个装备栏 (0 武器, 1 防具, 2 首饰, 3 护身符)
    /// </summary>
    [Serializable]
    public class 玩家存档
    {
        public List<玩家数据> 玩家数据 = new List<玩家数据>();
        public List<装备数据> 玩家装备 = new List<装备数据>();
        /// <summary>
        /// Indexed by 装备品类, as the tests show: an item of 品类 2 goes to slot 2. An unused slot reads
        /// back as null after loading.
        /// </summary>
        public 装备数据[] 玩家装备栏 = new 装备数据[4];
    }

    [Serializable]
    public class 玩家数据
    {
        public float 等级, 经验, 伤害, 坚韧, 生命值, 最大生命值, 攻击, 攻击间隔, 攻击计时, 法术伤害,
            暴击率, 暴击伤害, 闪避, 命中, 防御, 减少暴击, 力量, 敏捷, 体质, 智力, 金钱;
    }

    public class 敌人数据
    {
        public float 等级, 经验, 伤害, 坚韧, 生命值, 最大生命值, 攻击, 攻击间隔, 攻击计时, 法术伤害,
            暴击率, 闪避, 减少被暴击概率, 力量, 敏捷, 体质, 智力;
    }

    [Serializable]
    public class 装备数据
    {
        public int 装备id;
        public string 装备名称;
        public int 装备品类;
        public int 装备品级;
        public int 装备等级;
        public float 装备价格;
        public Dictionary<int, float> 装备基础词条 = new Dictionary<int, float>();
        public Dictionary<int, float> 装备额外词条 = new Dictionary<int, float>();
    }
}
