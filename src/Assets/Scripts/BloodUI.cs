using UnityEngine;
using UnityEngine.UI;
public class BloodUI : MonoBehaviour
{
    public static BloodUI Instance;
    public Text BloodText;
    //当前血量
    [Header("当前血量")]
    public int NowBlood;
    //最大血量
    [Header("最大血量")]
    public int MaxBlood;
    //掉落数
    [Header("掉落数")]
    public int MinusNum;

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        RestData();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 减一血量
    /// </summary>
    public void MinusBlood()
    {
        // Once blood is 0, further hits neither change it nor set Over again.
        if (NowBlood <= 0)
        {
            return;
        }
        // C# evaluates arguments left to right, so the upper bound is the already reduced value
        // and only the floor of 0 applies: 3 blood with MinusNum 5 shows 0.
        NowBlood = Mathf.Clamp(NowBlood -= MinusNum, 0, NowBlood);
        BloodText.text = NowBlood.ToString();
        if (NowBlood <= 0)
        {
            GameControl.Instance.MyType = GameType.Over;
        }
    }
    /// <summary>
    /// 还原数据
    /// </summary>
    public void RestData()
    {
        NowBlood = MaxBlood;
        BloodText.text = NowBlood.ToString();
    }
}
