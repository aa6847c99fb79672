/*
 * Drives a whole game headless. It prints the menu's best score, starts play from the menu button,
 * and runs 0.05 s frames while the player circles, logging new enemies, random level-up picks,
 * boss bars and one pause. Play ends on the win or lose menu or at the game-time limit, and then
 * the menu is shown again. Register must come before LoadScene, which looks the builder up by
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// 启动：打开菜单，开始游戏，边移动边运行帧，直到胜利/失败菜单，或游戏时间到了命令行给的秒数
float maxTime = args.Length > 0 ? float.Parse(args[0]) : 1000;
const float step = 0.05f;
Scenes.Register();

SceneManager.LoadScene(0);
SceneManager.Frame(step);
ShowBest();

Scenes.Find("MenuButtons").GetComponent<MenuController>().PlayAgain();
SceneManager.Frame(step);
// HashSet.Add is true only on first insertion, so Where(seen.Add) keeps only enemies that have not
// been reported before.
HashSet<GameObject> seen = new HashSet<GameObject>();
bool bossShown = false, paused = false;
float barTime = 0;
while (!GameManager.Instance.winMenu.activeSelf && !GameManager.Instance.loseMenu.activeSelf)
{
    float t = GameManager.Instance.gameTime;
    if (t >= maxTime)
    {
        Console.WriteLine($"到时间了：游戏时间 {t:0} 秒，停止");
        break;
    }
    //玩家绕圈移动
    Input.axes["Horizontal"] = MathF.Cos(t);
    // Cos and sin of game time give a unit vector: right at t = 0, up near t = 1.57, and one full
    // circle about every 6.28 s.
    Input.axes["Vertical"] = MathF.Sin(t);
    SceneManager.Frame(step);

    GameObject[] wave = GameObject.FindGameObjectsWithTag("Enemy").Where(seen.Add).ToArray();
    if (wave.Length > 0)
    {
        Console.WriteLine($"第{GameController.Instance.gameNum}关 敌人出现：" + string.Join(" ", wave.GroupBy(o => o.name).Select(g => g.Key + "x" + g.Count())));
    }
    if (GameManager.Instance.levelChooseObj.activeSelf)
    {
        LevelChoose choose = GameManager.Instance.levelChooseObj.GetComponent<LevelChoose>();
        Console.WriteLine($"升级到 LV.{GameManager.Instance.playerLevel}，可选：" + string.Join("、", Enumerable.Range(0, 3).Select(i => choose.nameText[i].text + " " + choose.levelText[i].text)));
        // The int overload of Random.Range excludes the top value, so pick is 0, 1 or 2.
        int pick = UnityEngine.Random.Range(0, 3);
        Console.WriteLine("选择：" + choose.nameText[pick].text);
        choose.skillObj[pick].GetComponent<SkillLevel>().ChooseSkill();
    }
    if (GameManager.Instance.isBoss && (!bossShown || t >= barTime))
    {
        Console.WriteLine((bossShown ? "" : "Boss 出现！") + $"马里奥血条 {GameController.Instance.MLAHealthBar1.slider.value}/{GameController.Instance.MLAHealthBar1.slider.maxValue}，路易吉血条 {GameController.Instance.LYJHealthBar1.slider.value}/{GameController.Instance.LYJHealthBar1.slider.maxValue}");
        bossShown = true;
        // The first boss report is immediate; later ones wait 3 game seconds, e.g. a report at 120
        // is followed by the next at 123 or later.
        barTime = t + 3;
    }
    if (!paused && t >= 30)
    {
        paused = true;
        GameSet set = Scenes.Find("PauseButton").GetComponent<GameSet>();
        set.GamePause();
        SceneManager.Frame(step);
        Console.WriteLine($"暂停：暂停菜单 {(GameManager.Instance.stopMenu.activeSelf ? "打开" : "关闭")}，Time.timeScale = {Time.timeScale}");
        set.GameContinue();
        Console.WriteLine($"继续：暂停菜单 {(GameManager.Instance.stopMenu.activeSelf ? "打开" : "关闭")}，Time.timeScale = {Time.timeScale}");
    }
}
if (GameManager.Instance.winMenu.activeSelf)
{
    Console.WriteLine($"胜利！分数 {GameManager.Instance.winScore.text}，时间 {GameManager.Instance.winTime.text}");
}
else if (GameManager.Instance.loseMenu.activeSelf)
{
    Console.WriteLine($"失败！时间 {GameManager.Instance.loseTime.text}");
}

Scenes.Find("MenuButtons").GetComponent<MenuController>().BackToMenu();
SceneManager.Frame(step);
ShowBest();

static void ShowBest()
{
    GameScore score = Scenes.Find("GameScore").GetComponent<GameScore>();
    Console.WriteLine($"菜单：最高分 {score.maxScoreText.text}，用时 {score.maxTimeText.text}");
}
