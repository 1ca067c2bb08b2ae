/*
 * Shows details of the bag item matching this button's sibling index through the battle script.
 */
using UnityEngine;
using UnityEngine.UI;
using 数据;

public class 物品属性按钮 : MonoBehaviour
{
    public void 物品属性按钮方法()
    {
        int index = transform.GetSiblingIndex(); // 获取当前按钮的兄弟索引
        战斗脚本.单例.查看属性(玩家管理器.单例.玩家.玩家装备[index]);
        print("我是" + index);
    }

}
