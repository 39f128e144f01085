/*
 * On Awake, sets the language to "en" and loads saved score records from GameData into
 * Config.toulanjiList, adding them to whatever the list already holds.
 */
using UnityEngine;

public class CoverUI : MonoBehaviour
{
    /// <summary>
    /// 主场景相机
    /// </summary>
    public GameObject mCamera;
    /// <summary>
    /// 是否已每局都要进行：（1）重置Data:分数，子弹数，等 （2）随机色块
    /// </summary>
    bool isInit = true;
    void Awake()
    {
        JudgeLanguage("en");
        InitHistory();
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void JudgeLanguage(string language)
    {
        Config.Language = language;
    }
    private void PlaySound()
    {
    }
    /// <summary>
    /// 读取战绩
    /// </summary>
    private void InitHistory()
    {
        string strHistory = GameData.GetString(DataKey.ScoreHistory.ToString(), string.Empty);
        if (!strHistory.Equals(string.Empty))
        {
            // Records are split on '#' and fields on ',' as name, shot count, hit ratio and high
            // score. For example, "p1,12,0.5,30#" gives one record, and the empty piece after the
            // last '#' is skipped. A record with fewer than four fields, or with a number that
            // won't parse, throws here.
            string[] records = strHistory.Split(new char[] { '#' });
            for (int index = 0; index < records.Length; index++)
            {
                if (!string.Empty.Equals(records[index]))
                {
                    string[] subStr = records[index].Split(new char[] { ',' });
                    ToulanjiModel toulanji = new ToulanjiModel();
                    toulanji.name = subStr[0];
                    toulanji.shootCount = int.Parse(subStr[1]);
                    toulanji.hitRatio = float.Parse(subStr[2]);
                    toulanji.highScore = int.Parse(subStr[3]);
                    Config.toulanjiList.Add(toulanji);
                }
            }
        }
    }
}
