/*
 * Runs one play session: Update counts elapsed time and ends the session when the player dies
 * (lose) or, in a boss stage, when both boss flags are set (win). Either ending fills the result
 * text, swaps the music, halves the time scale and schedules Win or Lose, which show one menu and
 * stop time. AddExpNum and AddLevel track experience, pausing the game and opening the level
 * choice on each level-up. A win stores the best score in PlayerPrefs under the keys GameScore
 * reads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public int playerLevel = 1;
    public int expNum ;
    public int maxExpNum = 10;
    public int expAddNum;
    public ExpBar expBar;
    public GameObject levelChooseObj;

    #region 单例模式
    /// <summary>
    /// Awake overwrites this every time, so the last GameManager to wake is the one other scripts
    /// reach.
    /// </summary>
    private static GameManager instance;
    public static GameManager Instance { get => instance; set => instance = value; }

    private void Awake()
    {
        instance = this;
    }
    #endregion

    private void Start()
    {
        expBar.SetMaxExp(maxExpNum,playerLevel);
    }

    public bool isBoss;
    public int deadBossNum;
    public bool isOver;
    public bool isSuccess;
    public GameObject winMenu;
    public GameObject loseMenu;
    public GameObject stopMenu;
    public UnityEngine.UI.Text winScore;
    public UnityEngine.UI.Text winTime;
    public UnityEngine.UI.Text loseTime;
    public float gameTime;
    public int gameScore;
    float maxTime;
    int maxScore;
    bool isSave;
    public bool isMLADead;
    public bool isLYJDead;
    public AudioSource winMusic;
    public AudioSource loseMusic;
    public AudioSource upMusic;
    public AudioSource gameMusic;
    private void Update()
    {
        // Both endings set isOver and nothing here clears it, so each ending runs once and
        // gameTime stops counting.
        if (!isOver)
        {
            gameTime += Time.deltaTime;

            if (!PlayerMove.Instance.isDead)
            {
                // Outside a boss stage the player can only lose; a win needs isBoss and both boss
                // flags.
                if (isBoss)
                {
                    if (isMLADead && isLYJDead)
                    {
                        isOver = true;
                        isSuccess = true;
                        maxTime = gameTime;
                        winTime.text = FloatForTime(maxTime);
                        maxScore = gameScore;
                        winScore.text = maxScore.ToString();
                        if (!isSave)
                        {
                            isSave = true;
                            SaveData();
                        }
                        winMusic.Play();
                        gameMusic.Stop();
                        // Invoke counts scaled time, so at half speed Win runs about two real
                        // seconds later and then sets the scale to zero.
                        Time.timeScale = 0.5f;
                        Invoke("Win", 1f);
                    }
                }
            }
            else
            {
                isOver = true;
                isSuccess = false;
                maxTime = gameTime;
                loseTime.text = FloatForTime(maxTime);
                loseMusic.Play();
                gameMusic.Stop();
                Time.timeScale = 0.5f;
                Invoke("Lose", 1f);
            }
        }
    }

    void SaveData()
    {
        string mapName = "Map1";
        int score = maxScore;
        float time = maxTime;

        // Only a strictly higher score replaces the record, and that run's time is stored with it,
        // so MaxTime is the time of the best-scoring run rather than the fastest one. Against the
        // default of 0, a score of 0 is never written.
        if (score > PlayerPrefs.GetInt(mapName + "MaxScore", 0))
        {
            PlayerPrefs.SetInt(mapName + "MaxScore", score);
            PlayerPrefs.SetFloat(mapName + "MaxTime", time);
        }
    }

    void Win()
    {
        stopMenu.SetActive(false);
        loseMenu.SetActive(false);
        winMenu.SetActive(true); 
        Time.timeScale = 0;
    }

    void Lose()
    {
        winMenu.SetActive(false);
        stopMenu.SetActive(false);
        loseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// 增加经验值
    /// </summary>
    /// <param name="enemyExpNum"></param>
    public void AddExpNum(int enemyExpNum)
    {
        // No experience is taken after the session ends, after death, or above level 34, so from
        // level 35 experience stops for good.
        if (!isOver && !PlayerMove.Instance.isDead && playerLevel <= 34)
        {
            // Reaching the threshold levels up and drops the remainder: with expNum 8, maxExpNum
            // 10 and a gain of 5, the new level starts at 0, not 3.
            if ((this.expNum + enemyExpNum) >= maxExpNum)
            {
                //升级
                AddLevel();
            }
            else
            {
                this.expNum += enemyExpNum;
                expBar.SetExp(expNum);
            }
        }
    }

    /// <summary>
    /// 升一级
    /// </summary>
    public void AddLevel()
    {
        if (playerLevel < 34)
        {
            upMusic.Play();
            // A zero time scale holds gameplay while the level choice is open; nothing in this
            // class restores it.
            Time.timeScale = 0;
            playerLevel++;
            // Thresholds use the new level: level 2 needs 12+2*5=22, level 10 needs 20+10*6=80,
            // and level 20 needs 30+20*8=190. Only level 34 falls to the else branch and gets 999.
            if (playerLevel < 3)
            {
                maxExpNum = 12 + playerLevel * 5;
            }else if (playerLevel >= 3 && playerLevel < 10)
            {
                maxExpNum = 15 + playerLevel * 5;
            }
            else if (playerLevel >= 10 && playerLevel < 15)
            {
                maxExpNum = 20 + playerLevel * 6;
            }else if (playerLevel >= 15 && playerLevel < 20)
            {
                maxExpNum = 25 + playerLevel * 7;
            }else if (playerLevel >= 20 && playerLevel < 34)
            {
                maxExpNum = 30 + playerLevel * 8;
            }
            else
            {
                maxExpNum = 999;
            }
            expNum = 0;
           
            expBar.SetMaxExp(maxExpNum, playerLevel);
            print("maxExpNum:" + maxExpNum);
            ShowLevelChoose();
        }
        else if (playerLevel == 34)
        {
            upMusic.Play();
            Time.timeScale = 0;
            playerLevel = 35;
            maxExpNum = 1;
            expNum = 0;

            expBar.SetMaxExp(maxExpNum, playerLevel);
            ShowLevelChoose();
        }
        
    }

    /// <summary>
    /// 选择升级属性界面
    /// </summary>
    public void ShowLevelChoose()
    {
        levelChooseObj.SetActive(true);
        levelChooseObj.GetComponent<LevelChoose>().InitLevelChoose();
    }

    /// <summary>
    /// 转换时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    string FloatForTime(float time)
    {
        // The cast truncates to whole seconds, and each part is padded to two digits: 3725.9 gives
        // 1 h, 2 min, 5 s, so "01:02:05"; 100 hours or more print three digits.
        int intTime = (int)time;

        int hour = intTime / 3600;
        int minute = intTime % 3600 / 60;
        int seconds = intTime % 3600 % 60;
        string hourStr = "00";
        string minuteStr = "00";
        string secondsStr = "00";

        if (hour <= 9)
        {
            hourStr = "0" + hour.ToString();
        }
        else
        {
            hourStr = hour.ToString();
        }
        if (minute <= 9)
        {
            minuteStr = "0" + minute.ToString();
        }
        else
        {
            minuteStr = minute.ToString();
        }
        if (seconds <= 9)
        {
            secondsStr = "0" + seconds.ToString();
        }
        else
        {
            secondsStr = seconds.ToString();
        }

        string str = hourStr + ":" + minuteStr + ":" + secondsStr;
        return str;
    }
}
