/*
 * Drives timed enemy waves, difficulty growth, pickup spawns and the one-time boss entrance for a
 * play session. Update advances three independent timers on scaled frame time. When the wave timer
 * fires, StartEnemy picks a wave for the current gameNum through Rand, and InitEnemys places each
 * enemy on a circle around middlePos. gameNum rises by one every gameNumTime seconds; from 20 on,
 * BeginBoss runs once, guarded by isBoss, while smaller waves continue. Other scripts reach the
 * instance through Instance and push boss health into the two bars through the Set methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    //游戏是否刷怪
    public bool isStartEnemy = true;

    /// <summary>
    /// Starts at 1 and only grows; StartEnemy matches 1 to 19 exactly and treats every value from
    /// 20 up the same way.
    /// </summary>
    public int gameNum = 1; //游戏难度等级
    /// <summary>
    /// With the default of 20 seconds, level 20 and the boss arrive after 19 steps, about 380
    /// seconds of unpaused play.
    /// </summary>
    public float gameNumTime = 20;  //每级难度存在时间
    public float gameNumBeginTime;  //存在时长Timer

    /// <summary>
    /// Has no default in code; if it stays 0, the check in Update passes on every frame, so a wave
    /// spawns each frame.
    /// </summary>
    public float enemyTime; //敌人出现时间
    public float enemyBeginTime;    //出现时长Timer
    //Boss出生
    public bool isBoss;

    public float buffTime = 10; //增益道具出现时间
    public float buffBeginTime; //增益道具时间Timer
    /// <summary>
    /// Only element 0 is spawned by BeginHZWZ, so the array needs at least one entry.
    /// </summary>
    public GameObject[] buffObjs;   //0:回血 1:无敌 

    //最小位置
    private float minX = 1;
    /// <summary>
    /// Together with minX these bound pickup spawns: x from 1 to 15 and y from -7 to 14, on the z =
    /// 0 plane.
    /// </summary>
    private float maxX = 15;
    private float minY = -7;
    private float maxY = 14;

    /// <summary>
    /// Enemies appear on this circle, not inside it: every spawn point lies exactly circleR from
    /// middlePos.
    /// </summary>
    public float circleR = 10;  //敌人生成圆半径    

    /// <summary>
    /// InitEnemys reads indices 0 to 11 by name, so the list needs at least 12 prefabs in this
    /// order: red, green, blue, banLi, banLiPlus, wuGui, wuGuiPlus, deLaiWen, deLaiWenPlus, tieKui,
    /// tieKuiPlus, kuBa.
    /// </summary>
    public List<GameObject> enemyList;  //红色水母 绿色水母 蓝色水母 01 01+ 02 02+ 03 03+ 

    /// <summary>
    /// BeginBoss switches entries 0 and 1 on directly and reads their Enemy component, so both
    /// entries must exist and carry that component.
    /// </summary>
    public List<GameObject> bossList;
    /// <summary>
    /// These two objects are only shown by BeginBoss; the HealthBar fields below are what receive
    /// the values.
    /// </summary>
    public GameObject MLAHealthBar;
    public GameObject LYJHealthBar;
    public HealthBar MLAHealthBar1;
    public HealthBar LYJHealthBar1;
    /// <summary>
    /// Centre of the enemy spawn circle; its position is read on every spawn, so moving it shifts
    /// all later spawn points.
    /// </summary>
    public Transform middlePos;

    #region 单例模式
    /// <summary>
    /// Holds the last GameController whose Awake ran and stays null before that, so a caller in
    /// another Awake may see null.
    /// </summary>
    private static GameController instance;
    public static GameController Instance { get => instance; set => instance = value; }

    private void Awake()
    {
        // If two controllers exist, the later Awake overwrites the earlier one.
        instance = this;
    }
    #endregion

    /// <summary>
    /// All three timers add Time.deltaTime, which is zero while Time.timeScale is 0, so pausing
    /// freezes waves, difficulty and pickups. On the frame a timer fires it resets to 0 and skips
    /// that frame's delta, so each period lasts its set time plus one frame.
    /// </summary>
    void Update()
    {
        if (isStartEnemy)
        {
            //敌人出现计时
            if (enemyBeginTime >= enemyTime)
            {
                enemyBeginTime = 0;
                StartEnemy();
            }
            else
            {
                enemyBeginTime += Time.deltaTime;
            }
            //关卡难度计时，难度升级
            if (gameNumBeginTime >= gameNumTime)
            {
                gameNumBeginTime = 0;
                gameNum++;
            }
            else
            {
                gameNumBeginTime += Time.deltaTime;
            }
            //道具出现计时
            if (buffBeginTime >= buffTime)
            {
                buffBeginTime = 0;
                BeginHZWZ();
            }
            else
            {
                buffBeginTime += Time.deltaTime;
            }
        }
    }

    #region 增益道具出现
    /// <summary>
    /// 生成该增益道具
    /// </summary>
    private void BeginHZWZ()
    {
        // Always spawns buffObjs[0]; no other entry is chosen here.
        Instantiate(buffObjs[0], GetRandomBuffPos(), Quaternion.identity);
    }

    /// <summary>
    /// 返回随机位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomBuffPos()
    {
        // Float Random.Range includes both ends, so x can be exactly 1 or 15 and y exactly -7 or
        // 14.
        return new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), 0);
    }
    #endregion

    #region 游戏难度敌人出现
    /// <summary>
    /// Each level block builds an equal-weight table, sums it and lets Rand choose one wave; a wave
    /// may call InitEnemys several times. From level 8 on, the mixed wave rolls a second three-way
    /// choice among red, green and blue. Example at level 8 with index 0: 4 banLi, 2 wuGui, then 2
    /// of one colour, 8 enemies in all.
    /// </summary>
    void StartEnemy()
    {
        if (gameNum == 1)   //第1关
        {
            // With every weight 1, total equals the number of choices and each branch has the same
            // odds; different weights would change the odds only through Rand.
            int[] rate = { 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("red", 6);
            }
            else if (index == 1)
            {
                InitEnemys("green", 4);
            }
            else if (index == 2)
            {
                InitEnemys("green", 4);
            }
        }
        else if (gameNum == 2)  //第2关
        {
            int[] rate = { 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("red", 8);
            }
            else if (index == 1)
            {
                InitEnemys("green", 6);
            }
            else if (index == 2)
            {
                InitEnemys("blue", 6);
            }
        }
        else if (gameNum == 3)  //第3关
        {
            // At level 3, index 0 spawns 3 of each colour, 9 in all, while index 1 spawns 3 banLi.
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("red", 3);
                InitEnemys("green", 3);
                InitEnemys("blue", 3);
            }
            else if (index == 1)
            {
                InitEnemys("banLi", 3);
            }
        }
        else if (gameNum == 4)  //第4关
        {
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 3);
                InitEnemys("red", 2);
                InitEnemys("green", 2);
                InitEnemys("blue", 2);
            }
            else if (index == 1)
            {
                InitEnemys("banLi", 5);
            }
        }
        else if (gameNum == 5)  //第5关
        {
            // Four equal choices, so each wave has odds of one in four.
            int[] rate = { 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 5);
            }
            else if (index == 1)
            {
                InitEnemys("red", 7);
            }
            else if (index == 2)
            {
                InitEnemys("green", 7);
            }
            else if (index == 3)
            {
                InitEnemys("blue", 7);
            }
        }
        else if (gameNum == 6)  //第6关
        {
            int[] rate = { 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 5);
            }
            else if (index == 1)
            {
                InitEnemys("wuGui", 3);
            }
            else if (index == 2)
            {
                InitEnemys("green", 3);
                InitEnemys("blue", 2);
                InitEnemys("blue", 2);
            }
        }
        else if (gameNum == 7)  //第7关
        {
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 5);
                InitEnemys("blue", 2);
            }
            else if (index == 1)
            {
                InitEnemys("wuGui", 3);
                InitEnemys("red", 3);
            }
        }
        else if (gameNum == 8)  //第8关
        {
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            // The inner roll happens only in this branch, so one wave spawns 4 banLi, 2 wuGui and
            // just one of the three colours.
            if (index == 0)
            {
                InitEnemys("banLi", 4);
                InitEnemys("wuGui", 2);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 2);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 2);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 2);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 4);
            }
        }
        else if (gameNum == 9)  //第9关
        {
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 4);
                InitEnemys("wuGui", 3);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 3);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 3);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 3);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 5);
            }
        }
        else if (gameNum == 10) //第10关
        {
            int[] rate = { 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 4);
                InitEnemys("wuGui", 3);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 3);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 3);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 3);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 5);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 3);
            }
        }
        else if (gameNum == 11) //第11关
        {
            int[] rate = { 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 5);
                InitEnemys("wuGui", 3);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 5);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 4);
            }
        }
        else if (gameNum == 12) //第12关
        {
            // Level 12 brings in banLiPlus; index 1 spawns 2 each of deLaiWen, tieKui and wuGui.
            int[] rate = { 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 2);
                InitEnemys("banLiPlus", 3);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 2);
                InitEnemys("tieKui", 2);
                InitEnemys("wuGui", 2);
            }
        }
        else if (gameNum == 13) //第13关
        {
            // Level 13 adds deLaiWenPlus and wuGuiPlus across four equal choices.
            int[] rate = { 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 2);
                InitEnemys("banLiPlus", 4);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 2);
                InitEnemys("tieKui", 3);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 2);
                InitEnemys("deLaiWenPlus", 3);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 2);
                InitEnemys("wuGuiPlus", 4);
            }
        }
        else if (gameNum == 14) //第14关
        {
            int[] rate = { 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 2);
                InitEnemys("banLiPlus", 4);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 2);
                InitEnemys("deLaiWenPlus", 3);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 5);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 2);
                InitEnemys("wuGuiPlus", 4);
            }
        }
        else if (gameNum == 15) //第15关
        {
            // Level 15 brings in tieKuiPlus; the other branches match level 14 except index 1.
            int[] rate = { 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 2);
                InitEnemys("banLiPlus", 4);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 2);
                InitEnemys("deLaiWenPlus", 3);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 2);
                InitEnemys("tieKuiPlus", 3);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 2);
                InitEnemys("wuGuiPlus", 4);
            }
        }
        else if (gameNum == 16) //第16关
        {
            // Level 16 adds kuBa as a fifth choice, with odds of one in five, spawning a single
            // kuBa.
            int[] rate = { 1, 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 2);
                InitEnemys("banLiPlus", 4);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 2);
                InitEnemys("deLaiWenPlus", 3);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 2);
                InitEnemys("tieKuiPlus", 3);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 2);
                InitEnemys("wuGuiPlus", 4);
            }
            else if (index == 4)
            {
                InitEnemys("kuBa", 1);
            }
        }
        else if (gameNum == 17) //第17关
        {
            int[] rate = { 1, 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 3);
                InitEnemys("banLiPlus", 5);
                int[] rate2 = { 1, 1, 1 };
                int total2 = 0;
                for (int i = 0; i < rate2.Length; i++)
                    total2 += rate2[i];
                int index2 = Rand(rate2, total2);

                if (index2 == 0)
                {
                    InitEnemys("red", 4);
                }
                else if (index2 == 1)
                {
                    InitEnemys("green", 4);
                }
                else if (index2 == 2)
                {
                    InitEnemys("blue", 4);
                }
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 3);
                InitEnemys("deLaiWenPlus", 4);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 3);
                InitEnemys("tieKuiPlus", 4);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 3);
                InitEnemys("wuGuiPlus", 4);
            }
            else if (index == 4)
            {
                InitEnemys("kuBa", 2);
            }
        }
        else if (gameNum == 18 || gameNum == 19) //第18-19关
        {
            // Levels 18 and 19 share one table: index 0 spawns 11, indices 1 to 3 spawn 9 each,
            // and kuBa spawns 3.
            int[] rate = { 1, 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 5);
                InitEnemys("banLiPlus", 6);
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 4);
                InitEnemys("deLaiWenPlus", 5);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 4);
                InitEnemys("tieKuiPlus", 5);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 4);
                InitEnemys("wuGuiPlus", 5);
            }
            else if (index == 4)
            {
                InitEnemys("kuBa", 3);
            }
        }
        else if (gameNum >= 20) //第20 - ...
        {
            //Boss出现
            if (!isBoss)
            {
                // isBoss is set before BeginBoss, so later waves skip this branch; nothing in this
                // class clears it, so within one scene load the boss appears once.
                isBoss = true;
                BeginBoss();
            }

            // From level 20 on, each wave spawns only 2 or 3 enemies.
            int[] rate = { 1, 1, 1, 1, 1 };
            int total = 0;
            for (int i = 0; i < rate.Length; i++)
                total += rate[i];
            int index = Rand(rate, total);

            if (index == 0)
            {
                InitEnemys("banLi", 1);
                InitEnemys("banLiPlus", 2);
            }
            else if (index == 1)
            {
                InitEnemys("deLaiWen", 1);
                InitEnemys("deLaiWenPlus", 2);
            }
            else if (index == 2)
            {
                InitEnemys("tieKui", 1);
                InitEnemys("tieKuiPlus", 2);
            }
            else if (index == 3)
            {
                InitEnemys("wuGui", 1);
                InitEnemys("wuGuiPlus", 2);
            }
            else if (index == 4)
            {
                InitEnemys("kuBa", 2);
            }
        }
    }
    #endregion
    /// <summary>
    /// 出现Boss管理
    /// </summary>
    private void BeginBoss()
    {
        // Tells GameManager a boss is active, shows both boss objects and both bars, then sets
        // each bar's maximum from the matching boss's maxBlood. If a bossType does not match,
        // SetMaxHealth is skipped for that bar.
        GameManager.Instance.isBoss = true;
        bossList[0].SetActive(true);
        bossList[1].SetActive(true);
        MLAHealthBar.SetActive(true);
        LYJHealthBar.SetActive(true);
        // GetComponent returns null when Enemy is missing, and reading bossType then throws before
        // the second bar is set.
        if (bossList[0].GetComponent<Enemy>().bossType == "MLA")
        {
            SetMLAMAX(bossList[0].GetComponent<Enemy>().maxBlood);
        }
        if (bossList[1].GetComponent<Enemy>().bossType == "LYJ")
        {
            SetLYJMAX(bossList[1].GetComponent<Enemy>().maxBlood);
        }
    }

    /// <summary>
    /// 随机数，权限选择
    /// </summary>
    /// <param name="rate"></param>
    /// <param name="total"></param>
    /// <returns></returns>
    public int Rand(int[] rate, int total)
    {
        // Integer Random.Range excludes the upper bound, so num runs from 1 to total inclusive.
        int num = Random.Range(1, total + 1);
        int m = 0;
        for (int i = 0; i < rate.Length; i++)
        {
            // Trace for rate {1,1,1}, total 3: num 1 returns 1 at i = 1 (m = 2), num 2 returns 2
            // at i = 2 (m = 3), and num 3 never passes num < m and falls through to return 0, so
            // each index matches one of the three values.
            m += rate[i];
            if (num < m)
                return i;
        }
        // Reached when num equals the full sum, so index 0 takes the top value of the roll.
        return 0;
    }

    /// <summary>
    /// 获取随机敌人出生位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomEnemyPos()
    {
        // Integer Random.Range gives a whole degree from 0 to 359, stored as a float; for example,
        // 90 with circleR 10 gives about (middle.x, middle.y + 10).
        float i = Random.Range(0, 360);
        float x = middlePos.position.x + circleR * Mathf.Cos(i * Mathf.PI / 180);
        float y = middlePos.position.y + circleR * Mathf.Sin(i * Mathf.PI / 180);
        // z is forced to 0 whatever middlePos.z is.
        return new Vector3(x, y, 0);
    }

    /// <summary>
    /// 初始化生成敌人
    /// </summary>
    /// <param name="name"></param>
    /// <param name="num"></param>
    public void InitEnemys(string name, int num)
    {
        // Each name is tested by its own if with an exact, case-sensitive match, so an unknown
        // name spawns nothing, and so does num 0 or less.
        if (name == "red")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[0], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "green")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[1], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "blue")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[2], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "banLi")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[3], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "banLiPlus")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[4], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "wuGui")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[5], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "wuGuiPlus")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[6], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "deLaiWen")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[7], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "deLaiWenPlus")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[8], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "tieKui")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[9], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "tieKuiPlus")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[10], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "kuBa")
        {
            for (int i = 0; i < num; i++)
            {
                Instantiate(enemyList[11], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        // These two names clone bossList entries, making copies separate from the objects
        // BeginBoss switches on.
        if (name == "MaLiAo")
        {
            for (int i = 0; i < num; i++)
            {

                Instantiate(bossList[0], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
        if (name == "LuYiJi")
        {
            for (int i = 0; i < num; i++)
            {

                Instantiate(bossList[1], GetRandomEnemyPos(), Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// These four forward values to the HealthBar components; BeginBoss calls the two MAX setters,
    /// and all four are public for callers using Instance.
    /// </summary>
    public void SetMLAHealthBar(int bloodNum)
    {
        MLAHealthBar1.SetHealth(bloodNum);
    }

    public void SetLYJHealthBar(int bloodNum)
    {
        LYJHealthBar1.SetHealth(bloodNum);
    }

    public void SetMLAMAX(int bloodNum)
    {
        MLAHealthBar1.SetMaxHealth(bloodNum);
    }

    public void SetLYJMAX(int bloodNum)
    {
        LYJHealthBar1.SetMaxHealth(bloodNum);
    }
}
