/*
 * Tests one gameplay feature at a time. Each test loads the game, sets public fields on the
 * GameController, PlayerMove, PlayerSkill and GameManager singletons to force a state, advances
 * frames and asserts on objects found by tag or name. A skill is made to fire by setting its begin
 * time to its cooldown. WinWith is shared with RuleTests to reach the win screen with a chosen
 * score and time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// 每个玩法一个短测试
/// </summary>
public class JobTests
{
    [Fact]
    public void WavesOfTheLevelsKindsAppearOnTheCircle()
    {
        // Play(running: true) also turns the energy ball on, so it is switched off again and only
        // the level's enemy spawning stays active.
        Game.Play(running: true);
        PlayerMove.Instance.hasYuanQiDan = false;
        GameController c = GameController.Instance;
        // Polls for at most 100 frames, five seconds of game time, until the first Enemy-tagged
        // object exists.
        for (int i = 0; i < 100 && GameObject.FindGameObjectsWithTag("Enemy").Length == 0; i++)
        {
            SceneManager.Frame(Game.Step);
        }
        GameObject[] wave = GameObject.FindGameObjectsWithTag("Enemy");
        // The first wave must hold 4 or 6 red or green enemies, each at distance circleR from
        // middlePos to three decimals.
        Assert.Contains(wave.Length, new[] { 4, 6 });
        Assert.All(wave, e => Assert.Contains(e.name, new[] { "red", "green" }));
        Assert.All(wave, e => Assert.Equal(c.circleR, Vector2.Distance(e.transform.position, c.middlePos.position), 3));
        Game.Run(c.gameNumTime);
        Assert.Equal(2, c.gameNum);
    }

    [Fact]
    public void BuffAppearsInsideTheField()
    {
        Game.Play(running: true);
        PlayerMove.Instance.hasYuanQiDan = false;
        // One second past buffTime, exactly one HuiXue object is expected, with x from 1 to 15 and
        // y from -7 to 14.
        Game.Run(GameController.Instance.buffTime + 1);
        GameObject buff = Assert.Single(Game.Named("HuiXue"));
        Assert.InRange(buff.transform.position.x, 1, 15);
        Assert.InRange(buff.transform.position.y, -7, 14);
    }

    [Fact]
    public void BossesWakeOnceAtLevel20WithBarsThatFall()
    {
        Game.Play(running: true);
        PlayerMove.Instance.hasYuanQiDan = false;
        GameController c = GameController.Instance;
        // Level 20 plus a spawn timer primed to enemyTime makes the next frame wake every boss and
        // both health bars at 1000.
        c.gameNum = 20;
        c.enemyBeginTime = c.enemyTime;
        SceneManager.Frame(Game.Step);
        Assert.True(c.bossList.All(b => b.activeSelf) && c.MLAHealthBar.activeSelf && c.LYJHealthBar.activeSelf);
        Assert.Equal(new float[] { 1000, 1000, 1000, 1000 }, new[] { c.MLAHealthBar1.slider.maxValue, c.MLAHealthBar1.slider.value, c.LYJHealthBar1.slider.maxValue, c.LYJHealthBar1.slider.value });

        // After the primed whip strikes and one more primed spawn frame, each boss bar must read
        // 985, 15 below full.
        PlayerMove.Instance.hasShanDianBian = true;
        PlayerSkill.Instance.sdbBeginTime = PlayerSkill.Instance.sdbCd;
        SceneManager.Frame(Game.Step);
        c.enemyBeginTime = c.enemyTime;
        SceneManager.Frame(Game.Step);
        Assert.Equal(985, c.MLAHealthBar1.slider.value);
        Assert.Equal(985, c.LYJHealthBar1.slider.value);
    }

    [Fact]
    public void EnergyBallsFlyToTheNearestEnemyAndHurtIt()
    {
        Game.Play();
        PlayerMove p = PlayerMove.Instance;
        PlayerSkill s = PlayerSkill.Instance;
        p.hasYuanQiDan = true;
        //向右时敌人在右上，向左时敌人在左下
        foreach (float dir in new[] { 1f, -1f })
        {
            // Holding Horizontal for one frame turns the player, rotation y 0 facing right and 180
            // facing left; clearing the axis at once stops the walk.
            Input.axes["Horizontal"] = dir;
            SceneManager.Frame(Game.Step);
            Input.axes.Clear();
            Assert.Equal(dir > 0 ? 0 : 180, p._rotation.y);
            // The offset (4, 3) times dir puts the enemy 5 units away, on the side the player
            // faces.
            GameObject enemy = Game.Spawn(0, Game.PlayerPos + new Vector3(4 * dir, 3 * dir));
            // The primed cooldown must give one ball with attack 20; the enemy must be dead within
            // 0.5 seconds and the ball gone 0.2 seconds later.
            s.yqdBeginTime = s.yqdCd;
            SceneManager.Frame(Game.Step);
            Assert.Equal(20, Assert.Single(Game.Named("YuanQiDan")).GetComponent<BulletSkill>().attackNum);
            Game.Run(0.5f);
            Assert.True(enemy.GetComponent<Enemy>().isDead);
            Game.Run(0.2f);
            Assert.Empty(Game.Named("YuanQiDan"));
        }

        // With yqd and bjwd at level 7, one cast must give five balls with attack 50 and deadTime
        // 3, and the cooldown must be 0.6.
        p.yqdLevel = 7;
        p.bjwdLevel = 7;
        s.yqdBeginTime = s.yqdCd;
        SceneManager.Frame(Game.Step);
        GameObject[] balls = Game.Named("YuanQiDan");
        Assert.Equal(5, balls.Length);
        Assert.All(balls, b => Assert.Equal((50, 3f), (b.GetComponent<BulletSkill>().attackNum, b.GetComponent<BulletSkill>().deadTime)));
        Assert.Equal(0.6f, s.yqdCd);
    }

    [Fact]
    public void WhipStrikesTheFiveNearestEnemies()
    {
        Game.Play();
        // Enumerable.Range(2, 6) places six enemies at x offsets 2 to 7; only the five nearest,
        // offsets 2 to 6, must die.
        GameObject[] enemies = Enumerable.Range(2, 6).Select(d => Game.Spawn(0, Game.PlayerPos + new Vector3(d, 0))).ToArray();
        SceneManager.Frame(Game.Step);
        PlayerMove.Instance.hasShanDianBian = true;
        PlayerSkill.Instance.sdbBeginTime = PlayerSkill.Instance.sdbCd;
        SceneManager.Frame(Game.Step);
        // A whip kill is checked by isDead, the DeadEnemy tag, a disabled collider and the
        // animator's isDead flag.
        foreach (GameObject e in enemies.Take(5))
        {
            Assert.True(e.GetComponent<Enemy>().isDead);
            Assert.Equal("DeadEnemy", e.tag);
            Assert.False(e.GetComponent<CapsuleCollider2D>().enabled);
            Assert.True(e.GetComponent<Animator>().GetBool("isDead"));
        }
        Assert.Equal("Enemy", enemies[5].tag);
        Assert.Equal(15, enemies[5].GetComponent<Enemy>().enemyBlood);
    }

    [Fact]
    public void MarbleFallsInsideItsRangeAndHurts()
    {
        Game.Play();
        PlayerSkill s = PlayerSkill.Instance;
        PlayerMove.Instance.hasDaLiShi = true;
        s.dlsBeginTime = s.dlsCd;
        SceneManager.Frame(Game.Step);
        GameObject stone = Assert.Single(Game.Named("DaLiShi"));
        // These asserts read dlsRange as top y, bottom y, left x, right x.
        Assert.InRange(stone.transform.position.x, s.dlsRange[2], s.dlsRange[3]);
        Assert.InRange(stone.transform.position.y, s.dlsRange[1], s.dlsRange[0]);
        Assert.Equal(20, stone.GetComponent<BulletSkill>().attackNum);
        // An enemy spawned on the stone must die within one frame.
        GameObject enemy = Game.Spawn(0, stone.transform.position);
        SceneManager.Frame(Game.Step);
        Assert.True(enemy.GetComponent<Enemy>().isDead);

        PlayerMove.Instance.dlsLevel = 7;
        s.dlsBeginTime = s.dlsCd;
        SceneManager.Frame(Game.Step);
        Assert.Equal(5, Game.Named("DaLiShi").Length);
        // At level 7 a cast gives five stones; attack 50 is read from dlsObj, not from a spawned
        // stone.
        Assert.Equal(50, s.dlsObj.GetComponent<BulletSkill>().attackNum);
    }

    [Fact]
    public void FistsShownByLevelAndTurning()
    {
        Game.Play();
        PlayerSkill s = PlayerSkill.Instance;
        PlayerMove.Instance.hasChuanTongGongFu = true;
        // Level 3 shows the first two of six hands with attack 40 and a growing ctgfAngle; level 7
        // shows all six with attack 60.
        PlayerMove.Instance.ctgfLevel = 3;
        Game.Run(0.5f);
        Assert.Equal(new[] { true, true, false, false, false, false }, s.ctgfHandObjs.Select(h => h.activeSelf));
        Assert.Equal(40, s.ctgfAttackNum);
        Assert.True(s.ctgfAngle > 0);
        PlayerMove.Instance.ctgfLevel = 7;
        SceneManager.Frame(Game.Step);
        Assert.All(s.ctgfHandObjs, h => Assert.True(h.activeSelf));
        Assert.Equal(60, s.ctgfAttackNum);
    }

    [Fact]
    public void DeflectedHitsDoNoHarmAndShowJhf()
    {
        Game.Play();
        PlayerMove p = PlayerMove.Instance;
        GameObject jhf = PlayerSkill.Instance.jhfObj;
        p.hasJieHuaFa = true;
        p.jhfLevel = 7;
        int deflected = 0;
        // Each of 30 trials hides jhf and spawns an enemy on the player: a deflected hit keeps
        // blood and shows jhf at the player, any other costs exactly 2 blood.
        for (int i = 0; i < 30; i++)
        {
            int blood = p.playerBlood;
            jhf.SetActive(false);
            Game.Spawn(0, Game.PlayerPos);
            SceneManager.Frame(Game.Step);
            if (p.playerBlood == blood)
            {
                deflected++;
                Assert.True(jhf.activeSelf);
                Assert.True(jhf.transform.position == Game.PlayerPos);
            }
            else
            {
                Assert.Equal(blood - 2, p.playerBlood);
                Assert.False(jhf.activeSelf);
            }
        }
        // Between 1 and 29 deflections means both outcomes occurred at least once.
        Assert.InRange(deflected, 1, 29);
        jhf.SetActive(true);
        Game.Run(1.1f);
        Assert.False(jhf.activeSelf);
    }

    [Fact]
    public void KillsGiveExperienceOnceAndLevelUpPauses()
    {
        Game.Play();
        GameManager m = GameManager.Instance;
        // A kind-0 enemy marked dead must give 1 experience, a bar at 1 and a score of 1 within
        // half a second.
        Game.Spawn(0, Game.PlayerPos + new Vector3(5, 0)).GetComponent<Enemy>().isDead = true;
        Game.Run(0.5f);
        Assert.Equal((1, 1f, 1), (m.expNum, m.expBar.slider.value, m.gameScore));

        // A kind-11 kill must finish level 1: level 2, experience 0, bar maximum 22, the LV.2
        // label, the level-up sound, timeScale 0 and the chooser shown.
        Game.Spawn(11, Game.PlayerPos + new Vector3(5, 0)).GetComponent<Enemy>().isDead = true;
        SceneManager.Frame(Game.Step);
        Assert.Equal((2, 0, 22f, "LV.2"), (m.playerLevel, m.expNum, m.expBar.slider.maxValue, m.expBar.levelText.text));
        Assert.True(m.upMusic.isPlaying);
        Assert.Equal(0, Time.timeScale);
        Assert.True(m.levelChooseObj.activeSelf);
    }

    [Fact]
    public void ChoiceOffersThreeSkillsBelowLevel7AndPickingRaisesOne()
    {
        Game.Play();
        PlayerMove p = PlayerMove.Instance;
        // With all skills but sdb at level 7 and sdb at 2, the three offers, sorted by ordinal
        // order, must be mys, sdb and ybel.
        p.yqdLevel = p.bjwdLevel = p.dlsLevel = p.ctgfLevel = p.jhfLevel = p.ltzLevel = 7;
        p.sdbLevel = 2;
        GameManager.Instance.AddLevel();
        LevelChoose choose = GameManager.Instance.levelChooseObj.GetComponent<LevelChoose>();
        string[] offered = { choose.skillType1, choose.skillType2, choose.skillType3 };
        Assert.Equal(new[] { "mys", "sdb", "ybel" }, offered.OrderBy(t => t, StringComparer.Ordinal));
        // Offer order can vary, so sdb's slot is found by index; its texts show the next level,
        // LV.3.
        int sdb = Array.IndexOf(offered, "sdb");
        Assert.Equal(("闪电五连鞭", "LV.3"), (choose.nameText[sdb].text, choose.levelText[sdb].text));
        Assert.StartsWith("释放松果糖豆闪电鞭", choose.detailText[sdb].text);

        choose.skillObj[sdb].GetComponent<SkillLevel>().ChooseSkill();
        Assert.Equal(3, p.sdbLevel);
        Assert.True(p.hasShanDianBian);
        Assert.False(GameManager.Instance.levelChooseObj.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// 杀死两个Boss，分数为score时胜利
    /// </summary>
    internal static void WinWith(int score, float gameTime)
    {
        // Level 20 with a primed spawn timer wakes the bosses in one frame, then spawning stops so
        // only the bosses remain.
        Game.Play(running: true);
        GameController c = GameController.Instance;
        c.gameNum = 20;
        c.enemyBeginTime = c.enemyTime;
        SceneManager.Frame(Game.Step);
        c.isStartEnemy = false;
        // Two less than score, since killing both bosses is expected to end with winScore equal to
        // score.
        GameManager.Instance.gameScore = score - 2;
        GameManager.Instance.gameTime = gameTime;
        foreach (GameObject boss in c.bossList)
        {
            boss.GetComponent<Enemy>().isDead = true;
        }
        Game.Run(0.1f);
    }

    [Fact]
    public void KillingBothBossesWinsAndKeepsTheBetterScore()
    {
        // Ten above the stored record makes this win a new best that must overwrite it.
        int best = PlayerPrefs.GetInt("Map1MaxScore", 0) + 10;
        // gameTime 3725 is 1 h 2 min 5 s, shown as 01:02:05.
        WinWith(best, 3725);
        GameManager m = GameManager.Instance;
        Assert.True(m.winMusic.isPlaying && !m.gameMusic.isPlaying);
        // A win first halves the game speed with the menu hidden; 2.1 seconds later the menu shows
        // and time stops.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(m.winMenu.activeSelf);
        Game.Run(2.1f);
        Assert.True(m.winMenu.activeSelf && !m.loseMenu.activeSelf);
        Assert.Equal((best.ToString(), "01:02:05"), (m.winScore.text, m.winTime.text));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(best, PlayerPrefs.GetInt("Map1MaxScore", 0));
        Assert.InRange(PlayerPrefs.GetFloat("Map1MaxTime", 0), 3725, 3726);
    }

    [Fact]
    public void LosingShowsTheLoseMenuWithTheTime()
    {
        Game.Play();
        GameManager m = GameManager.Instance;
        // One blood and an enemy on the player end the game within 0.1 seconds; the lose menu
        // follows 2.1 seconds later, showing gameTime 59 as 00:00:59.
        PlayerMove.Instance.playerBlood = 1;
        m.gameTime = 59;
        Game.Spawn(0, Game.PlayerPos);
        Game.Run(0.1f);
        Assert.True(PlayerMove.Instance.isDead);
        Assert.True(m.loseMusic.isPlaying && !m.gameMusic.isPlaying);
        Assert.Equal(0.5f, Time.timeScale);
        Game.Run(2.1f);
        Assert.True(m.loseMenu.activeSelf && !m.winMenu.activeSelf);
        Assert.Equal("00:00:59", m.loseTime.text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void MenuShowsTheKeptBestScore()
    {
        PlayerPrefs.SetInt("Map1MaxScore", 42);
        // 37230 seconds is 10 h 20 min 30 s, so the menu scene must show 10:20:30 beside 42.
        PlayerPrefs.SetFloat("Map1MaxTime", 37230);
        Game.Load(0);
        GameScore score = Scenes.Find("GameScore").GetComponent<GameScore>();
        Assert.Equal(("42", "10:20:30"), (score.maxScoreText.text, score.maxTimeText.text));
    }

    [Fact]
    public void PauseContinueAndMenuButtons()
    {
        Game.Play();
        GameManager m = GameManager.Instance;
        GameSet set = Scenes.Find("PauseButton").GetComponent<GameSet>();
        MenuController menu = Scenes.Find("MenuButtons").GetComponent<MenuController>();
        // Both button sets go through the same steps: pause shows the stop menu at timeScale 0,
        // continue hides it at 1, and pausing while isOver does nothing.
        foreach ((Action pause, Action resume) in new (Action, Action)[] { (set.GamePause, set.GameContinue), (menu.GamePause, menu.GameContinue) })
        {
            pause();
            Assert.True(m.stopMenu.activeSelf);
            Assert.Equal(0, Time.timeScale);
            resume();
            Assert.False(m.stopMenu.activeSelf);
            Assert.Equal(1, Time.timeScale);
            //游戏结束后不能暂停
            m.isOver = true;
            pause();
            Assert.False(m.stopMenu.activeSelf);
            Assert.Equal(1, Time.timeScale);
            m.isOver = false;
        }

        // Both ToEmotionCenter methods are checked by what they print; the console is restored
        // before asserting so a failure cannot leave it redirected.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        set.ToEmotionCenter();
        menu.ToEmotionCenter();
        Console.SetOut(console);
        Assert.Contains("https://space.example/creator", output.ToString());
        Assert.Contains("https://creator.example/space", output.ToString());

        // timeScale 0 first shows that leaving the scene restores 1.
        Time.timeScale = 0;
        set.BackToMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Scenes.Find("GameScore"));
        Scenes.Find("MenuButtons").GetComponent<MenuController>().PlayAgain();
        Assert.NotNull(Scenes.Find("GameManager"));
        SceneManager.Frame(Game.Step);
        Time.timeScale = 0;
        Scenes.Find("PauseButton").GetComponent<GameSet>().PlayAgain();
        Assert.Equal(1, Time.timeScale);
        // Objects are looked up again after each scene change; this PlayAgain must create a
        // GameManager other than the one the test began with.
        Assert.NotSame(m, Scenes.Find("GameManager").GetComponent<GameManager>());
        Scenes.Find("MenuButtons").GetComponent<MenuController>().BackToMenu();
        Assert.NotNull(Scenes.Find("GameScore"));
    }
}
