/*
 * Defines a component whose Start and Update are empty, so it has no runtime effect.
 */
using UnityEngine;
using UnityEngine.UI;
using 数据;
public class 装备栏强化按钮 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
