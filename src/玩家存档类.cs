/*
 * Loads the player's save at scene start and writes it when returning to the main menu. The file
 * under persistentDataPath holds a 系统数据, and the first entry of its 玩家存档列表 becomes 玩家管理器.单例.玩家. If
 * the file is missing, an empty one is created and a default player is saved into it. Writing uses
 * BinaryFormatter; reading decodes NRBF records and rebuilds objects with reflection by walking
 * the expected types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Formats.Nrbf; // 安全读取存档（只读记录，不创建文件里写的类型）
using System.IO; // 导入文件流读取操作（IO管道）
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;//导入序列化的命名空间，里面管理序列化于反序列化的类库
using UnityEngine;
using UnityEngine.SceneManagement;
using 数据;

public class 玩家存档类 : MonoBehaviour
{
    public void 退出主界面_方法()
    {
        // The written 系统数据 wraps only the current 玩家存档; its other fields keep their defaults.
        数据.系统数据 系统数据 = new 数据.系统数据();
        系统数据.玩家存档列表.Add(玩家管理器.单例.玩家);
        玩家序列化(系统数据);
        SceneManager.LoadScene("主界面");

    }
    private void Start()
    {
        // Every read and write uses this path, so it must be set before 读取本地数据 runs.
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
            // The file was just created and closed, so 玩家序列化 can open it with FileMode.Open, which
            // requires an existing file.
            数据.系统数据 系统数据 = new 数据.系统数据();
            // Loading reads only 玩家存档列表, so these values are written but never restored.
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
         //读取器（NrbfDecoder）只把文件读成记录，不按文件里写的类型创建对象
         //创建文件输入流管道（读取），出错时也会关闭
        using FileStream fs = File.Open(  存档地址  ,  FileMode.Open  );
         //取出我们内部存储的记录，按存档类的字段填成对象
         //这里面需要使用容器对象接住已经转换好的类型 因为不存在隐式转换
        数据.系统数据 数据 =  读取记录(  NrbfDecoder.DecodeClassRecord(  fs  )  ,  typeof(数据.系统数据)  ,  new Dictionary<SerializationRecord, object>()  ) as 数据.系统数据;
        return 数据;
    }
    /// <summary>
    /// 按类型把记录填成对象：数组、字典、列表和存档类的字段，数值和字符串原样返回
    /// </summary>
    /// <param name="已读">读过的记录，同一个对象只建一次</param>
    private static object 读取记录(object 记录, Type 类型, Dictionary<SerializationRecord, object> 已读)
    {
        if (记录 is not SerializationRecord 对象) return 记录;
        // Repeated references return the cached object, and since each new object is cached before
        // its members are read, cycles also end here.
        if (已读.TryGetValue(对象, out object 已有)) return 已有;
        if (类型.IsArray)
        {
            SerializationRecord[] 元素 = ((SZArrayRecord<SerializationRecord>)对象).GetArray();
            Array 数组 = Array.CreateInstance(类型.GetElementType(), 元素.Length);
            已读[对象] = 数组;
            for (int i = 0; i < 元素.Length; i++) 数组.SetValue(读取记录(元素[i], 类型.GetElementType(), 已读), i);
            return 数组;
        }
        ClassRecord 类 = (ClassRecord)对象;
        object 结果 = Activator.CreateInstance(类型);
        已读[对象] = 结果;
        // Dictionary keys and values are taken raw, not passed back through 读取记录, so only
        // primitive or string entries come out as values.
        if (结果 is IDictionary 字典)
        {
            if (类.HasMember("KeyValuePairs"))
                foreach (ClassRecord 项 in ((SZArrayRecord<SerializationRecord>)类.GetArrayRecord("KeyValuePairs")).GetArray())
                    字典.Add(项.GetRawValue("key"), 项.GetRawValue("value"));
        }
        else if (结果 is IList 列表)
        {
            // A List record keeps a backing array that can be longer than its count; only the
            // first _size entries are read, e.g. capacity 4 with size 3 reads 3.
            SerializationRecord[] 元素 = ((SZArrayRecord<SerializationRecord>)类.GetArrayRecord("_items")).GetArray();
            for (int i = 0; i < 类.GetInt32("_size"); i++) 列表.Add(读取记录(元素[i], 类型.GetGenericArguments()[0], 已读));
        }
        else
        {
            // Only public fields whose names appear in the record are set; the rest keep the
            // defaults given by the constructor.
            foreach (FieldInfo 字段 in 类型.GetFields())
                if (类.HasMember(字段.Name)) 字段.SetValue(结果, 读取记录(类.GetRawValue(字段.Name), 字段.FieldType, 已读));
        }
        return 结果;
    }
    string 存档地址 = "";

}
