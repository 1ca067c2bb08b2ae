/*
 * Sells the equipment at this button's sibling index for its price in gold, then rebuilds the bag
 * list.
 */
using UnityEngine;
using UnityEngine.UI;
using 数据;

public class 物品出售按钮 : MonoBehaviour
{
    public void 物品出售按钮方法()
    {
        int index = transform.GetSiblingIndex(); // 获取当前按钮的兄弟索引
        玩家管理器.单例.玩家.玩家数据[0].金钱 += 玩家管理器.单例.玩家.玩家装备[index].装备价格;
        玩家管理器.单例.玩家.玩家装备.RemoveAt(index);
        物品栏脚本.单例.打开背包方法();
    }
}
