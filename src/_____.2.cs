using System.IO; // 导入文件流读取操作（IO管道）
using System.Runtime.Serialization.Formatters.Binary;//导入序列化的命名空间，里面管理序列化于反序列化的类库
using UnityEngine;
using UnityEngine.SceneManagement;
using 数据;

public class 玩家存档类 : MonoBehaviour
{
    public void 退出主界面_方法()
    {
        数据.系统数据 系统数据 = new 数据.系统数据();
        系统数据.玩家存档列表.Add(玩家管理器.单例.玩家);
        玩家序列化(系统数据);
        SceneManager.LoadScene("主界面");

    }
    private void Start()
    {
        存档地址 = Application.persistentDataPath  + "/存档数据.valdara";
        print(存档地址);
        读取本地数据();
    }
    /// <summary>
    /// 读取本地存档
    /// </summary>
    private void 读取本地数据()
    {
        //先判断 读取的路径存不存在
        if (File.Exists(存档地址))
        {
            //存在则进行反序列化
            数据.系统数据 反序列化数据 = 反序列化();
            if (反序列化数据.玩家存档列表.Count>0)
            {
                玩家管理器.单例.玩家 = 反序列化数据.玩家存档列表[0];
            }
            else
            {
                 UnityEngine.Debug.Log(  "玩家存档列表为空，无法读取数据！"  );
            }
               

        }
        else
        {
            //该路径不存在则为创建一个 然后创建默认属性
             File.Create(  存档地址  ).Close();
            数据.系统数据 系统数据 = new 数据.系统数据();
            系统数据.关卡记录 = 0;
            系统数据.进度记录 = 0;
            数据.玩家存档 玩家存档 = new 数据.玩家存档();
            // 创建一个默认的玩家数据
            玩家存档.玩家数据.Add(new 数据.玩家数据
            {

                等级 = 1,
                经验 = 1,
                伤害 = 1,
                坚韧 = 1,
                生命值 = 10f,
                最大生命值 = 10,
                攻击 = 2,
                攻击间隔 = 1,
                法术伤害 = 1,
                暴击率 = 1,
                闪避 = 1,
                力量 = 1,
                敏捷 = 1,
                体质 = 1,
                智力 = 1,
                攻击计时 = 1,
                防御 =1,
                暴击伤害 = 1.5f,
                命中 =1,
                减少暴击 = 1
            });
            // 将玩家存档添加到存档列表后序列化
            系统数据.玩家存档列表.Add(玩家存档);
            玩家管理器.单例.玩家 = 玩家存档;
             玩家序列化(系统数据);
        }
    }
     /// <summary>
     /// 序列化
     /// </summary>
     /// <param name="系统数据">要序列化的对象</param>
     private void 玩家序列化(数据.系统数据 系统数据)
    {
        //  序列化器（C#的库）=管（IO流）+翻译员（BinaryFormatter）
        BinaryFormatter bf =new BinaryFormatter();
        //创建文件输出流管道（写入） 
        FileStream fs = File.Open(  存档地址  ,  FileMode.Open  );
        //执行序列化方法
        bf.Serialize(  fs  ,  系统数据  );
        fs.Close();
    }
    /// <summary>
    /// 反序列化的方法
    /// </summary>
    /// <returns>得到的数据对象信息</returns>
    private 数据.系统数据 反序列化()
    {
        数据.系统数据 数据 = new 数据.系统数据();
         //序列化器（C#的库）=管（IO流）+翻译员（BinaryFormatter）
        BinaryFormatter bf =new BinaryFormatter();
         //创建文件输入流管道（读取）
        FileStream fs = File.Open(  存档地址  ,  FileMode.Open  );
         //取出我们内部存储的数据并且反序列化
         //这里面需要使用容器对象接住已经转换好的类型 因为不存在隐式转换
        数据 =  bf.Deserialize(  fs  ) as 数据.系统数据;
        fs.Close();
        return 数据;
    }
    string 存档地址 = "";

}
