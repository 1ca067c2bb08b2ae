using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartScript : MonoBehaviour
{
    void Start()
    {
    }
    public void OnExitButtonClick()
    {
        Debug.Log("退出游戏按钮被点击！");
        Application.Quit();
        // 在某些情况下，可以使用 Application.Quit() 方法来退出应用程序
        // 但是，在编辑器中运行时，可能无法看到退出效果
    }

    public void 开始按钮_方法()
    {
        print("helle world");
        // Loads by scene name, so a scene with exactly this name must be in the build's scene
        // list.
        SceneManager.LoadScene("游戏");

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
