/*
 * A living enemy walks toward PlayerMove.Instance each frame. Hurt only lowers blood; at zero it
 * marks the enemy dead, retags it and disables its collider. The rewards come in the next Update,
 * guarded by isCount so they are paid once: experience, one point of score, boss flags, and
 * removal one game second later. Boss hits also refresh the matching GameController health bar.
 */
using UnityEngine;

/// <summary>
/// 敌人：走向玩家，受到伤害，死亡后给经验和分数
/// </summary>
public class Enemy : MonoBehaviour
{
    public string bossType = "";    //"MLA" 马里奥 "LYJ" 路易吉 普通敌人为空
    public int maxBlood = 100;
    public int enemyBlood;
    public float defendNum; //防御力 0-1
    public float moveSpeed = 2; //移动速度
    public int attackNum = 10;  //攻击力
    public int expNum = 2;  //死亡给的经验
    public Transform middlePos;
    public bool isDead;
    public bool hasHurtAnim;
    public bool isSdbSign;  //闪电鞭选中标志位
    private bool isCount;   //死亡是否已结算

    private void Start()
    {
        enemyBlood = maxBlood;
    }

    private void Update()
    {
        if (!isDead)
        {
            // MoveTowards stops on the target, so an enemy never steps past the player.
            transform.position = Vector3.MoveTowards(transform.position, PlayerMove.Instance.transform.position, moveSpeed * Time.deltaTime);
        }
        else if (!isCount)
        {
            //死亡结算一次：经验、分数、Boss
            isCount = true;
            GameManager.Instance.AddExpNum(expNum);
            GameManager.Instance.gameScore++;
            if (bossType == "MLA")
            {
                GameManager.Instance.isMLADead = true;
                GameManager.Instance.deadBossNum++;
            }
            else if (bossType == "LYJ")
            {
                GameManager.Instance.isLYJDead = true;
                GameManager.Instance.deadBossNum++;
            }
            Destroy(gameObject, 1f);
        }
    }

    /// <summary>
    /// 受到伤害，结果与闪电鞭相同
    /// </summary>
    /// <param name="attackNum"></param>
    public void Hurt(int attackNum)
    {
        // Damage is scaled by defence and then truncated: 20 attack against 0.25 defence costs 15,
        // while 1 attack against 0.5 defence costs 0.
        enemyBlood -= (int)(attackNum * (1 - defendNum));
        if (enemyBlood <= 0)
        {
            enemyBlood = 0;
            isDead = true;
            GetComponent<Animator>().SetBool("isDead", true);
            // The new tag removes it from Enemy tag searches and from the trigger checks in
            // BulletSkill and PlayerMove.
            transform.tag = "DeadEnemy";
            if (null != GetComponent<CapsuleCollider2D>())
            {
                GetComponent<CapsuleCollider2D>().enabled = false;
            }
            else if (null != GetComponent<BoxCollider2D>())
            {
                GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        else if (hasHurtAnim)
        {
            GetComponent<Animator>().SetBool("isHurt", true);
        }
        if (bossType == "MLA")
        {
            // Sent on every boss hit, including the fatal one with 0.
            GameController.Instance.SetMLAHealthBar(enemyBlood);
        }
        else if (bossType == "LYJ")
        {
            GameController.Instance.SetLYJHealthBar(enemyBlood);
        }
    }
}
