/*
 * Checks single rules that gameplay relies on: LevelChoose.Rand's weighted draw, AddLevel's
 * thresholds, record saving, enemy defence and the ltz, mys and ybel upgrades. Moved measures one
 * second of walking right, and Pick applies a chosen upgrade through the chooser's first button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// 玩法所依赖的规则与分支
/// </summary>
public class RuleTests
{
    [Fact]
    public void LevelChooseRand_NeverDrawsAZeroWeight()
    {
        Game.Play();
        LevelChoose choose = GameManager.Instance.levelChooseObj.GetComponent<LevelChoose>();
        // Weights 0, 3, 0, 5, 0 with total 8 are drawn 200 times; only indices 1 and 3 may come
        // back.
        for (int i = 0; i < 200; i++)
        {
            Assert.Contains(choose.Rand(new[] { 0, 3, 0, 5, 0 }, 8), new[] { 1, 3 });
        }
    }

    [Theory]
    [InlineData(1, 22)]
    [InlineData(2, 30)]
    [InlineData(9, 80)]
    [InlineData(14, 130)]
    [InlineData(19, 190)]
    [InlineData(33, 999)]
    [InlineData(34, 1)]
    [InlineData(35, 10)]
    public void AddLevel_ThresholdsAtTheirBordersAndTheLastLevel(int level, int maxExpNum)
    {
        // Each row is the level before AddLevel and the expected maxExpNum; the level stops at 35,
        // where AddExpNum(5) leaves expNum 0.
        Game.Play();
        GameManager m = GameManager.Instance;
        m.playerLevel = level;
        m.AddLevel();
        Assert.Equal((System.Math.Min(level + 1, 35), maxExpNum), (m.playerLevel, m.maxExpNum));
        //满级后不再获得经验
        m.AddExpNum(5);
        Assert.Equal(level >= 34 ? 0 : 5, m.expNum);
    }

    [Fact]
    public void SaveData_KeepsOnlyABetterScore()
    {
        PlayerPrefs.SetInt("Map1MaxScore", 500);
        PlayerPrefs.SetFloat("Map1MaxTime", 100);
        // A stored 500 and 100 beat a win with 400 and 50, so both stay.
        JobTests.WinWith(400, 50);
        Assert.Equal((500, 100f), (PlayerPrefs.GetInt("Map1MaxScore", 0), PlayerPrefs.GetFloat("Map1MaxTime", 0)));
    }

    [Fact]
    public void Defence_CutsDamageAndASurvivorShowsHurt()
    {
        Game.Play();
        PlayerMove.Instance.hasYuanQiDan = true;
        PlayerSkill.Instance.yqdBeginTime = PlayerSkill.Instance.yqdCd;
        Enemy enemy = Game.Spawn(0, Game.PlayerPos + new Vector3(3, 0)).GetComponent<Enemy>();
        // Defence 0.5 leaves the 15-blood enemy at 5 after the ball, alive and hurt; the whip then
        // finishes it.
        enemy.defendNum = 0.5f;
        Game.Run(0.4f);
        Assert.Equal((5, false, "Enemy"), (enemy.enemyBlood, enemy.isDead, enemy.tag));
        Assert.True(enemy.GetComponent<Animator>().GetBool("isHurt"));

        PlayerMove.Instance.hasShanDianBian = true;
        PlayerSkill.Instance.sdbBeginTime = PlayerSkill.Instance.sdbCd;
        SceneManager.Frame(Game.Step);
        Assert.Equal((0, true), (enemy.enemyBlood, enemy.isDead));
    }

    [Fact]
    public void LtzAndMys_ChangeSpeedAndDefence()
    {
        Game.Play();
        PlayerMove p = PlayerMove.Instance;
        float plain = Moved();
        Pick("ltz");
        float fast = Moved();
        Pick("mys");
        // ltz must speed walking and mys slow it again; kind-11 damage is cut by mysDefendNum,
        // truncated by the int cast.
        Assert.True(fast > plain && Moved() < fast);
        int blood = p.playerBlood;
        Game.Spawn(11, Game.PlayerPos);
        SceneManager.Frame(Game.Step);
        int attack = GameController.Instance.enemyList[11].GetComponent<Enemy>().attackNum;
        Assert.Equal(blood - (int)(attack * (1 - p.mysDefendNum)), p.playerBlood);
    }

    [Fact]
    public void Ybel_AddsHealthAndHealsEverySecondAtLevel7()
    {
        Game.Play();
        PlayerMove p = PlayerMove.Instance;
        int max = p.maxBlood;
        p.playerBlood = 10;
        Pick("ybel");
        // The first ybel pick raises maximum and current blood by ybelBloodNum without healing;
        // reaching level 7 heals ybelHealNum each second, twice in 2.2 seconds.
        Assert.Equal((max + p.ybelBloodNum, 10 + p.ybelBloodNum), (p.maxBlood, p.playerBlood));
        Game.Run(2);
        Assert.Equal(10 + p.ybelBloodNum, p.playerBlood);
        p.ybelLevel = 6;
        Pick("ybel");
        int blood = p.playerBlood;
        Game.Run(2.2f);
        Assert.Equal(blood + 2 * p.ybelHealNum, p.playerBlood);
    }

    /// <summary>
    /// 玩家向右走一秒的距离
    /// </summary>
    static float Moved()
    {
        float x = Game.PlayerPos.x;
        Input.axes["Horizontal"] = 1;
        Game.Run(1);
        // Cleared so later frames stand still.
        Input.axes.Clear();
        return Game.PlayerPos.x - x;
    }

    static void Pick(string skillType)
    {
        SkillLevel button = GameManager.Instance.levelChooseObj.GetComponent<LevelChoose>().skillObj[0].GetComponent<SkillLevel>();
        // Overwriting the first button's skillType applies the chosen upgrade regardless of the
        // random offer.
        button.skillType = skillType;
        button.ChooseSkill();
    }
}
