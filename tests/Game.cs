/*
 * Runs the game's scenes in fixed 0.05-second frames. Load resets the static timeScale and input
 * axes, loads a scene and steps one frame. Play opens scene 1 and sets the enemy-spawning and
 * energy-ball flags, and the other helpers advance time, clone enemy prefabs and find objects by
 * name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// 引擎替身是静态的：测试类不并行运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 用 example 登记的同一套场景运行游戏
/// </summary>
static class Game
{
    public const float Step = 0.05f;

    public static void Load(int scene)
    {
        Scenes.Register();
        Time.timeScale = 1;
        Input.axes.Clear();
        SceneManager.LoadScene(scene);
        SceneManager.Frame(Step);
    }

    /// <summary>
    /// 打开游戏场景；running 为 false 时不刷怪、不放元气弹，只看测试自己放的敌人
    /// </summary>
    public static void Play(bool running = false)
    {
        Load(1);
        GameController.Instance.isStartEnemy = running;
        PlayerMove.Instance.hasYuanQiDan = running;
    }

    public static void Run(float seconds)
    {
        // Steps until the accumulated time reaches seconds, so Run(0.5f) gives about ten frames;
        // float rounding of t can add one more.
        for (float t = 0; t < seconds; t += Step)
        {
            SceneManager.Frame(Step);
        }
    }

    public static GameObject Spawn(int kind, Vector3 position)
    {
        return Object.Instantiate(GameController.Instance.enemyList[kind], position, Quaternion.identity);
    }

    public static GameObject[] Named(string name)
    {
        return SceneManager.objects.Where(o => o.name == name).ToArray();
    }

    public static Vector3 PlayerPos => PlayerMove.Instance.transform.position;
}
