/*
 * Stands in for the editor by building both scenes in code: Register stores the builders, and
 * SceneManager.LoadScene clears the scene and runs one. A GameObject made without asset joins the
 * current scene when it is constructed, so builders only work inside LoadScene. Asset objects stay
 * out of the scene as templates for copying. Fields set here play the part of inspector values,
 * and shared objects such as the pause menu are built once and handed to each user.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 代替编辑器：登记场景 0（菜单）和场景 1（游戏），物体、组件和检视面板里的值
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes[0] = BuildMenu;
        SceneManager.scenes[1] = BuildGame;
    }

    /// <summary>
    /// 按名字找当前场景里的物体
    /// </summary>
    public static GameObject Find(string name)
    {
        // First throws when no object has the name and returns the earliest added when several do;
        // both scenes have a MenuButtons object, but only one scene is loaded at a time.
        return SceneManager.objects.First(o => o.name == name);
    }

    static void BuildMenu()
    {
        GameScore score = new GameObject("GameScore").AddComponent<GameScore>();
        score.maxScoreText = NewText("MaxScoreText");
        score.maxTimeText = NewText("MaxTimeText");
        new GameObject("MenuButtons").AddComponent<MenuController>();
    }

    static void BuildGame()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(8, 3.5f);
        player.AddComponent<CapsuleCollider2D>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        // PlayerMove.Start copies this into playerBlood, so it must be set before the first frame.
        move.maxBlood = 2000;
        PlayerSkill skill = player.AddComponent<PlayerSkill>();
        // Moves 20 units per second for 0.5 s, so it travels about 10 units before removal; the
        // stone below does not move and lives 1 s with a 3 x 3 box, which gives radius 1.5.
        skill.yuanQiDanObj = NewBullet("YuanQiDan", 20, 0.5f);
        skill.dlsObj = NewBullet("DaLiShi", 0, 1);
        skill.dlsObj.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        skill.sdbObj = new GameObject("ShanDianBian", asset: true);
        skill.dlsRange = new float[] { 14, -7, 1, 15 };
        skill.yqdpos = player.transform;
        skill.middlePos = player.transform;
        // Reads ctgfCircle before any Awake or Start has run, so it sees that field's initial
        // value.
        skill.ctgfCircleSpeed = 360 / skill.ctgfCircle;
        skill.ctgfHandObjs = Enumerable.Range(1, 6).Select(i => NewObject("Hand" + i, false)).ToArray();
        skill.jhfObj = NewObject("JieHuaFa", false);
        // Two AudioSources sit on one object, and GetComponent would only ever return the first,
        // so each is kept in its own field.
        skill.yqdMusic = player.AddComponent<AudioSource>();
        skill.sdbMusic = player.AddComponent<AudioSource>();

        // One pause menu object is shared by GameManager, GameSet and the game scene's
        // MenuController.
        GameObject stopMenu = NewObject("StopMenu", false);
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.expBar = new GameObject("ExpBar").AddComponent<ExpBar>();
        manager.expBar.slider = manager.expBar.gameObject.AddComponent<Slider>();
        manager.expBar.levelText = NewText("LevelText");
        manager.winMenu = NewObject("WinMenu", false);
        manager.loseMenu = NewObject("LoseMenu", false);
        manager.stopMenu = stopMenu;
        manager.winScore = NewText("WinScore");
        manager.winTime = NewText("WinTime");
        manager.loseTime = NewText("LoseTime");
        manager.winMusic = manager.gameObject.AddComponent<AudioSource>();
        manager.loseMusic = manager.gameObject.AddComponent<AudioSource>();
        manager.upMusic = manager.gameObject.AddComponent<AudioSource>();
        manager.gameMusic = manager.gameObject.AddComponent<AudioSource>();
        manager.gameMusic.Play();

        // Built inactive, so Frame runs none of the scripts on this object until it is shown.
        manager.levelChooseObj = NewObject("LevelChoose", false);
        LevelChoose choose = manager.levelChooseObj.AddComponent<LevelChoose>();
        choose.nameText = new[] { NewText("Name1"), NewText("Name2"), NewText("Name3") };
        choose.detailText = new[] { NewText("Detail1"), NewText("Detail2"), NewText("Detail3") };
        choose.levelText = new[] { NewText("Level1"), NewText("Level2"), NewText("Level3") };
        choose.skillObj = new[] { NewObject("Skill1", true), NewObject("Skill2", true), NewObject("Skill3", true) };
        foreach (GameObject button in choose.skillObj)
        {
            button.AddComponent<SkillLevel>();
        }

        GameController controller = new GameObject("GameController").AddComponent<GameController>();
        controller.enemyTime = 3;
        controller.middlePos = player.transform;
        controller.buffObjs = new[] { new GameObject("HuiXue", asset: true) };
        //红色水母 绿色水母 蓝色水母 banLi banLi+ wuGui wuGui+ deLaiWen deLaiWen+ tieKui tieKui+ kuBa
        string[] kinds = { "red", "green", "blue", "banLi", "banLiPlus", "wuGui", "wuGuiPlus", "deLaiWen", "deLaiWenPlus", "tieKui", "tieKuiPlus", "kuBa" };
        // Enemy i gets 15 + 10i blood and 2 + i/3 attack by integer division: red has 15 blood, 2
        // attack and 1 exp; kuBa (i = 11) has 125 blood, 5 attack and 12 exp.
        controller.enemyList = kinds.Select((kind, i) => NewEnemy(kind, true, 15 + i * 10, 2 + i / 3)).ToList();
        // Both bosses are placed in the scene but inactive, each with 1000 blood, 10 attack and
        // 100 exp.
        controller.bossList = new List<GameObject> { NewEnemy("MaLiAo", false, 1000, 10), NewEnemy("LuYiJi", false, 1000, 10) };
        controller.bossList[0].GetComponent<Enemy>().bossType = "MLA";
        controller.bossList[1].GetComponent<Enemy>().bossType = "LYJ";
        controller.bossList[0].transform.position = new Vector3(1, 14);
        controller.bossList[1].transform.position = new Vector3(15, -7);
        controller.MLAHealthBar = NewObject("MLAHealthBar", false);
        controller.LYJHealthBar = NewObject("LYJHealthBar", false);
        controller.MLAHealthBar1 = controller.MLAHealthBar.AddComponent<HealthBar>();
        controller.LYJHealthBar1 = controller.LYJHealthBar.AddComponent<HealthBar>();
        controller.MLAHealthBar1.slider = controller.MLAHealthBar.AddComponent<Slider>();
        controller.LYJHealthBar1.slider = controller.LYJHealthBar.AddComponent<Slider>();

        new GameObject("PauseButton").AddComponent<GameSet>().pauseJieMian = stopMenu;
        new GameObject("MenuButtons").AddComponent<MenuController>().pauseJieMian = stopMenu;
    }

    static GameObject NewObject(string name, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    static Text NewText(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>
    /// Prefab only; its 0.5 x 0.5 box gives radius 0.25, and copies inherit speed and deadTime as
    /// public fields.
    /// </summary>
    static GameObject NewBullet(string name, float speed, float deadTime)
    {
        GameObject obj = new GameObject(name, asset: true);
        obj.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        BulletSkill bullet = obj.AddComponent<BulletSkill>();
        bullet.speed = speed;
        bullet.deadTime = deadTime;
        return obj;
    }

    /// <summary>
    /// 敌人：asset为true时是刷怪用的预制体，否则是场景里等待出场的Boss
    /// </summary>
    static GameObject NewEnemy(string name, bool asset, int maxBlood, int attackNum)
    {
        GameObject obj = new GameObject(name, asset);
        obj.tag = "Enemy";
        // The asset flag also sets activity. Prefabs are active, so their copies start active
        // because Instantiate copies activeSelf, while bosses wait inactive in the scene.
        obj.SetActive(asset);
        obj.AddComponent<CapsuleCollider2D>();
        obj.AddComponent<Animator>();
        Enemy enemy = obj.AddComponent<Enemy>();
        enemy.maxBlood = maxBlood;
        enemy.attackNum = attackNum;
        // Integer division, e.g. 125 blood gives 12 exp.
        enemy.expNum = maxBlood / 10;
        // Points at its own transform; Instantiate repoints such fields to the copy's transform.
        enemy.middlePos = obj.transform;
        enemy.hasHurtAnim = true;
        return obj;
    }
}
