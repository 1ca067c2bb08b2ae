/*
 * Holds the linked scrollbar's value at 0 on every frame, overriding any user drag.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class 战斗文本 : MonoBehaviour
{
    public Scrollbar 滑动条;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        滑动条.value = 0;
    }
}
