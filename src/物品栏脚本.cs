/*
 * Opens and closes the bag panels and rebuilds one row per owned item in list order. Each row's
 * sibling index therefore equals its item's index for the sell, detail and equip buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class 物品栏脚本 : MonoBehaviour
{
    public static 物品栏脚本 单例;
    public GameObject ui主界面_物体;
    public GameObject 装备栏界面_物体;
    public GameObject 物品父物体;
    public GameObject 物品预制体;
    // Start is called before the first frame update
    void Start()
    {
        单例 = this;
       
    }
    /// <summary>
    /// 打开物品栏功能
    /// </summary>
    public void 打开背包方法()
    {
        ui主界面_物体.SetActive(true);
        装备栏界面_物体.SetActive(true);
        if (物品父物体.transform.childCount > 0)
        {
            // Old rows are destroyed at the end of the frame, so childCount stays fixed while
            // looping and every old row is removed.
            for (int i = 0; i < 物品父物体.transform.childCount; i++)
            {
                Destroy(物品父物体.transform.GetChild(i).gameObject);
            }
        }
        for (int i = 0; i < 玩家管理器.单例.玩家.玩家装备.Count; i++)
        {
            GameObject 物品 = Instantiate(物品预制体, 物品父物体.transform);
            // The prefab must carry its name Text on child 0.
            物品.transform.GetChild(0).GetComponent<Text>().text = 玩家管理器.单例.玩家.玩家装备[i].装备名称;
        }

    }
    /// <summary>
    /// 关闭物品栏功能
    /// </summary>
    public void 关闭背包方法()
    {
        ui主界面_物体.SetActive(false);
        装备栏界面_物体.SetActive(false);
    }
    /// <summary>
    /// 添加物品
    /// </summary>
    public void 添加物品()
    {

    }
    // Update is called once per frame
    void Update()
    {
        
    }
   
}
