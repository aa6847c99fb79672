/*
 * A level-up button: ChooseSkill raises the player's level in the skill named by skillType and
 * turns on that skill's flag where one exists. It then hides the level-choose panel and sets
 * Time.timeScale back to 1. Any other skillType changes no level but still closes the panel.
 */
using UnityEngine;

/// <summary>
/// 升级界面的技能按钮
/// </summary>
public class SkillLevel : MonoBehaviour
{
    public string skillType;

    /// <summary>
    /// 点击按钮：提升该技能等级并开启，关闭升级界面，继续游戏
    /// </summary>
    public void ChooseSkill()
    {
        PlayerMove player = PlayerMove.Instance;
        if (skillType == "yqd")
        {
            player.yqdLevel++;
            player.hasYuanQiDan = true;
        }
        else if (skillType == "bjwd")
        {
            player.bjwdLevel++;
        }
        else if (skillType == "sdb")
        {
            player.sdbLevel++;
            player.hasShanDianBian = true;
        }
        else if (skillType == "dls")
        {
            player.dlsLevel++;
            player.hasDaLiShi = true;
        }
        else if (skillType == "ctgf")
        {
            player.ctgfLevel++;
            player.hasChuanTongGongFu = true;
        }
        else if (skillType == "jhf")
        {
            player.jhfLevel++;
            player.hasJieHuaFa = true;
        }
        else if (skillType == "ltz")
        {
            player.ltzLevel++;
        }
        else if (skillType == "mys")
        {
            player.mysLevel++;
        }
        else if (skillType == "ybel")
        {
            // Max and current blood both rise by 20, so 2000/1500 becomes 2020/1520; AddBlood caps
            // at the new max.
            player.ybelLevel++;
            player.maxBlood += player.ybelBloodNum;
            player.AddBlood(player.ybelBloodNum);
        }
        GameManager.Instance.levelChooseObj.SetActive(false);
        Time.timeScale = 1;
    }
}
