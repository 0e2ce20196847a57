using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LoadData : MonoBehaviour
{
    public static LoadData Instance;
    public List<ItemData> AllData = new List<ItemData>();
    private void Awake()
    {
        // Load runs in Start, so AllData stays empty until then, even though Instance exists from
        // Awake.
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Load();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 加载json数据
    /// </summary>
    void Load()
    {
        // This expects a JSON array of objects, each carrying 名字 and 类型, in the resource named
        // AllString.OcName.
        JsonData jsonData = JsonMapper.ToObject(Resources.Load(AllString.OcName).ToString());

        for (int a = 0; a < jsonData.Count; a++)
        {
            ItemData temp = new ItemData();
            temp.名字 = jsonData[a]["名字"].ToString();
            temp.类型 = jsonData[a]["类型"].ToString();
            AllData.Add(temp);
        }
    }
    /// <summary>
    /// 寻找物品数据
    /// </summary>
    /// <param name="_name">物品名称</param>
    /// <returns></returns>
    public ItemData FindData(string _name)
    {
        // Linear search where the first matching name wins, and null comes back when none matches.
        for (int a = 0; a < AllData.Count; a++)
        {
            if (AllData[a].名字 == _name)
            {
                return AllData[a];
            }
        }
        return null;
    }
}
