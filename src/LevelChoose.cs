/*
 * Builds a level-up offer of three distinct skills and shows it in three UI slots. InitLevelChoose
 * gives each of nine skills a weight from its current level on the PlayerMove singleton. It draws
 * one index with Rand, zeroes that weight and draws twice more, so the three picks differ while
 * enough nonzero weights remain. SetLevel then maps each index through the parallel type, nameStr
 * and detailStr arrays into each slot's texts and its SkillLevel component, which receives the
 * skill's code string.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelChoose : MonoBehaviour
{
    public string skillType1;
    public string skillType2;
    public string skillType3;

    /// <summary>
    /// These three arrays are parallel and share the order of the rateNum weights built in
    /// InitLevelChoose, so index i names one skill in all of them; adding a skill means extending
    /// every array, the weight list and the switch in GetLevelByName together.
    /// </summary>
    private string[] type = { "yqd", "bjwd", "sdb", "dls", "ctgf", "jhf", "ltz", "mys", "ybel" };//中期扩展
    private string[] nameStr = { "混元功法", "不讲武德", "闪电五连鞭", "因果大理石", "传统功夫（物理）", "接化发","69岁老同志","没有闪","有备而来"};
    private string[] detailStr = { "掌握混元功法，升级可增加能量球伤害/数量",
        "小伙汁不讲武德，升级可提升混元功法能量球频率/攻击范围",
        "释放松果糖豆闪电鞭，攻击五个目标，升级可增加伤害以及弹射次数",
        "召唤因果大理石，造成范围伤害（随机），升级增加伤害/巨石数量/频率",
        "传统功夫，一拳不够那就多来几拳，升级增加伤害/数量",
        "接化发，对受到的攻击有概率进行化劲，升级增加概率，LV.6后化劲可反弹远程弹丸",
        "老人优先，提升移速，只要我跑得快，敌人就追不上我，升级提升移速",
        "大意了，没有闪！提升防御力，小幅降低移动速度，升级防御增加，移速小幅减慢",
        "看来是有备而来，增加最大生命，回复一定血量，满级后每秒持续回血"};
    

    public Text[] nameText;
    public Text[] detailText;
    public Text[] levelText;

    public GameObject[] skillObj;

    /// <summary>
    /// A skill whose level reaches this value gets weight 0 and is no longer offered.
    /// </summary>
    private int maxLevel = 7;//最大等级
    
    public void InitLevelChoose()
    {
        int a1;
        if (PlayerMove.Instance.yqdLevel < maxLevel)
        {
            // The weight grows by 2 per level from a base of 18, so yqd at level 3 gets 18 + 6 =
            // 24; bjwd starts from 15 and every other skill from 10, which gives the first two
            // skills better odds at equal level.
            a1 = 18 + PlayerMove.Instance.yqdLevel * 2;
        }
        else
        {
            // Weight 0 removes the maxed skill from every draw below.
            a1 = 0;
        }
        int a2;
        if (PlayerMove.Instance.bjwdLevel < maxLevel)
        {
            a2 = 15 + PlayerMove.Instance.bjwdLevel * 2;
        }
        else
        {
            a2 = 0;
        }
        
        int a3;
        if (PlayerMove.Instance.sdbLevel < maxLevel)
        {
            a3 = 10 + PlayerMove.Instance.sdbLevel * 2;
        }
        else
        {
            a3 = 0;
        }

        int a4;
        if (PlayerMove.Instance.dlsLevel < maxLevel)
        {
            a4 = 10 + PlayerMove.Instance.dlsLevel * 2;
        }
        else
        {
            a4 = 0;
        }

        int a5;
        if (PlayerMove.Instance.ctgfLevel < maxLevel)
        {
            a5 = 10 + PlayerMove.Instance.ctgfLevel * 2;
        }
        else
        {
            a5 = 0;
        }

        int a6;
        if (PlayerMove.Instance.jhfLevel < maxLevel)
        {
            a6 = 10 + PlayerMove.Instance.jhfLevel * 2;
        }
        else
        {
            a6 = 0;
        }

        int a7;
        if (PlayerMove.Instance.ltzLevel < maxLevel)
        {
            a7 = 10 + PlayerMove.Instance.ltzLevel * 2;
        }
        else
        {
            a7 = 0;
        }

        int a8;
        if (PlayerMove.Instance.mysLevel < maxLevel)
        {
            a8 = 10 + PlayerMove.Instance.mysLevel * 2;
        }
        else
        {
            a8 = 0;
        }

        int a9;
        if (PlayerMove.Instance.ybelLevel < maxLevel)
        {
            a9 = 10 + PlayerMove.Instance.ybelLevel * 2;
        }
        else
        {
            a9 = 0;
        }

        // This order must match the type array, because Rand returns an index into both.
        int[] rateNum = { a1, a2, a3, a4, a5, a6,a7,a8,a9 };
        int total1 = 0;
        for (int i = 0; i < rateNum.Length; i++)
        {
            total1 += rateNum[i];
        }
        int skillNum1 = Rand(rateNum, total1);

        //修改rateNum数组，使抽取到的技能不再重复抽取
        rateNum[skillNum1] = 0;

        // The total is summed again after the zeroing, so the random range covers only the weights
        // still in play.
        int total2 = 0;
        for (int i = 0; i < rateNum.Length; i++)
        {
            total2 += rateNum[i];
        }
        int skillNum2 = Rand(rateNum, total2);

        //修改rateNum数组，使抽取到的技能不再重复抽取
        rateNum[skillNum2] = 0;

        int total3 = 0;
        for (int i = 0; i < rateNum.Length; i++)
        {
            total3 += rateNum[i];
        }
        int skillNum3 = Rand(rateNum, total3);

        SetLevel(skillNum1, skillNum2, skillNum3);
    }

    /// <summary>
    /// Expects nameText, detailText, levelText and skillObj to hold at least three entries, and
    /// each of the three skillObj entries to carry a SkillLevel component.
    /// </summary>
    public void SetLevel(int skillNum1, int skillNum2, int skillNum3)
    {
        skillType1 = type[skillNum1];
        nameText[0].text = nameStr[skillNum1];
        detailText[0].text = detailStr[skillNum1];
        // Shows the level the skill would reach if picked, which is one above its current level.
        levelText[0].text = "LV." + GetLevelByName(type[skillNum1]).ToString();
        skillObj[0].GetComponent<SkillLevel>().skillType = skillType1;

        skillType2 = type[skillNum2];
        nameText[1].text = nameStr[skillNum2];
        detailText[1].text = detailStr[skillNum2];
        levelText[1].text = "LV." + GetLevelByName(type[skillNum2]).ToString();
        skillObj[1].GetComponent<SkillLevel>().skillType = skillType2;

        skillType3 = type[skillNum3];
        nameText[2].text = nameStr[skillNum3];
        detailText[2].text = detailStr[skillNum3];
        levelText[2].text = "LV." + GetLevelByName(type[skillNum3]).ToString();
        skillObj[2].GetComponent<SkillLevel>().skillType = skillType3;
    }

    /// <summary>
    /// Weighted pick: keeps a running sum of rate and returns the first index whose sum exceeds
    /// num. With rate {20, 15, 10} and num 25, the sum is 20, which is not above 25, then 35, so
    /// index 1 is returned. A zero weight leaves the sum unchanged, so that index can never match.
    /// </summary>
    public int Rand(int[] rate, int total)
    {
        //产生一个0到total-1之间的整数
        int num = UnityEngine.Random.Range(0, total);
        int tmpTotal = 0;

        for (int i = 0; i < rate.Length; i++)
        {
            tmpTotal += rate[i];
            if (num < tmpTotal)
            {
                print(i);
                return i;
            }
        }
        // Reached when no running sum exceeds num, as when every weight is zero; index 0 is then
        // returned whatever its weight.
        return 0;
    }

    /// <summary>
    /// Returns the skill's current level on PlayerMove plus one; an unknown code matches no case
    /// and yields 1.
    /// </summary>
    private int GetLevelByName(string name)
    {
        int level = 1;
        switch (name)
        {
            case "yqd":
                level = PlayerMove.Instance.yqdLevel + 1;
                break;
            case "bjwd":
                level = PlayerMove.Instance.bjwdLevel + 1;
                break;
            case "sdb":
                level = PlayerMove.Instance.sdbLevel + 1;
                break;
            case "dls":
                level = PlayerMove.Instance.dlsLevel + 1;
                break;
            case "ctgf":
                level = PlayerMove.Instance.ctgfLevel + 1;
                break;
            case "jhf":
                level = PlayerMove.Instance.jhfLevel + 1;
                break;
            case "ltz":
                level = PlayerMove.Instance.ltzLevel + 1;
                break;
            case "mys":
                level = PlayerMove.Instance.mysLevel + 1;
                break;
            case "ybel":
                level = PlayerMove.Instance.ybelLevel + 1;
                break;
        }
        return level;
    }
}
