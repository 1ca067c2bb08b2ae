/*
 * Unequips by replacing the slot at its parent's sibling index with a new empty item, then
 * destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using 数据;

public class 装备栏脱下按钮 : MonoBehaviour
{
    public void 脱下装备方法()
    {
        int index = transform.parent.GetSiblingIndex(); // 获取所在装备栏的索引
        玩家管理器.单例.玩家.玩家装备栏[index] = new 装备数据();
        Destroy(gameObject);
    }
}
