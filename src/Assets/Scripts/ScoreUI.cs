using UnityEngine;
using UnityEngine.UI;
public class ScoreUI : MonoBehaviour
{
    public static ScoreUI Instance;
    public Text ScoreText;
    //当前分数
    [Header("当前分数")]
    public int NowScore;

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        RestData();
    }

    /// <summary>
    /// 增加分数
    /// </summary>
    /// <param name="num"></param>
    public void AddSoure(int num)
    {
        // num may be negative; the text is refreshed on every call.
        NowScore += num;
        ScoreText.text = NowScore.ToString();
    }
    //还原数据
    public void RestData()
    {
        NowScore = 0;
        ScoreText.text = NowScore.ToString();
    }
}
