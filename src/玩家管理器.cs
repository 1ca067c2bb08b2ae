/*
 * Exposes the current save through 单例, which is set when Awake runs.
 */
using UnityEngine;
using 数据;

public class 玩家管理器 : MonoBehaviour
{
    public static 玩家管理器 单例;
    // 当前玩家的存档, 由玩家存档类读取或创建
    public 玩家存档 玩家;

    void Awake()
    {
        单例 = this;
    }
}
