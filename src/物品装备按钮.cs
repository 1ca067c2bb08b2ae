/*
 * Equips the bag item at this button's sibling index. Its 装备品类 (0–3) picks one of four slot
 * containers located at Start, a labelled row is created in that container, and the item is stored
 * in the matching 玩家装备栏 slot. The row's name is wrapped in a rich-text colour chosen by grade.
 */
using UnityEngine;
using UnityEngine.UI;
using 数据;

public class 物品装备按钮 : MonoBehaviour
{
    [SerializeField]
    GameObject 物品模版;
    [SerializeField]
    Transform 物品父物体_0;
    [SerializeField]
    Transform 物品父物体_1;
    [SerializeField]
    Transform 物品父物体_2;
    [SerializeField]
    Transform 物品父物体_3;
    public GameObject 物品栏;
    装备数据 装备;

    public void Start()
    {
        // FindGameObjectsWithTag returns only active objects; a container whose name matches none
        // of the four keeps its serialized value.
        GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("物品栏");

        // 检查是否存在具有该标签的物体
        for (int i = 0; i < objectsWithTag.Length; i++)
        {
            if (objectsWithTag[i].name.Equals("武器"))
            {
                物品父物体_0 = objectsWithTag[i].transform;
            }
            else if (objectsWithTag[i].name.Equals("防具"))
            {
                物品父物体_1 = objectsWithTag[i].transform;
            }
            else if (objectsWithTag[i].name.Equals("首饰"))
            {
                物品父物体_2 = objectsWithTag[i].transform;
            }
            else if (objectsWithTag[i].name.Equals("护身符"))
            {
                物品父物体_3 = objectsWithTag[i].transform;
            }
        }
    }
    void 物品装备_方法()
    {

    }

    public void 装备方法()
    {
        int index = transform.GetSiblingIndex(); // 获取当前按钮的兄弟索引
        // A category outside 0–3 leaves everything unchanged.
        if (玩家管理器.单例.玩家.玩家装备[index].装备品类==0)
        {
            
            装备初始化(物品父物体_0, index);
            // The slot index always equals the category, so a new item of the same category
            // replaces that slot's data.
            玩家管理器.单例.玩家.玩家装备栏[0]= 玩家管理器.单例.玩家.玩家装备[index];
        }
        else if (玩家管理器.单例.玩家.玩家装备[index].装备品类 == 1)
        {
           
            装备初始化(物品父物体_1, index);
            玩家管理器.单例.玩家.玩家装备栏[1] = 玩家管理器.单例.玩家.玩家装备[index];
        }
        else if (玩家管理器.单例.玩家.玩家装备[index].装备品类 == 2)
        {
            
            装备初始化(物品父物体_2, index);
            玩家管理器.单例.玩家.玩家装备栏[2] = 玩家管理器.单例.玩家.玩家装备[index];
        }
        else if (玩家管理器.单例.玩家.玩家装备[index].装备品类 == 3)
        {
            
            装备初始化(物品父物体_3, index);
            玩家管理器.单例.玩家.玩家装备栏[3] = 玩家管理器.单例.玩家.玩家装备[index];
        }
    }

    public void 装备初始化(Transform 父物体,int index)
    {
        string 颜色="";
        GameObject go = Instantiate(物品模版, 父物体);
       
        // Grades 0–5 each get a colour; any other grade leaves the label empty.
        switch (玩家管理器.单例.玩家.玩家装备[index].装备品级)
        {
            case 0:
                颜色 = "<color=white>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
            case 1:
                颜色 = "<color=green>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
            case 2:
                颜色 = "<color=blue>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
            case 3:
                颜色 = "<color=purple>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
            case 4:
                颜色 = "<color=#FFD700>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
            case 5:
                颜色 = "<color=red>" + 玩家管理器.单例.玩家.玩家装备[index].装备名称 + "</color>";
                break;
        }
        go.transform.GetChild(0).GetComponent<Text>().text = 颜色;
        // Snaps the new row to its parent's anchor point.
        go.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0);
    }
}
