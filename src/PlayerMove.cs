/*
 * The player singleton: Awake publishes Instance and Start fills blood to maxBlood. While the
 * player is alive and the game is not over, Update moves by the input axes, faces left or right,
 * and heals once a second at ybel level 7 or more. Enemy contact costs blood, reduced by mys
 * level, unless jhf wins its roll; that calls PlayerSkill.BeginJhf and takes no damage.
 */
using UnityEngine;

/// <summary>
/// 玩家：移动、朝向、生命值与各技能等级
/// </summary>
public class PlayerMove : MonoBehaviour
{
    public float moveSpeed = 5;  //移动速度
    public float ltzSpeedNum = 0.5f;    //老同志每级增加的移速
    public float mysSpeedNum = 0.2f;    //没有闪每级减少的移速
    public float mysDefendNum = 0.05f;  //没有闪每级增加的防御力
    public int maxBlood = 100;  //最大生命
    public int playerBlood; //当前生命
    public int ybelBloodNum = 20;   //有备而来每级增加的最大生命和回复的生命
    public int ybelHealNum = 1; //有备而来满级后每秒回复的生命
    public float ybelBeginTime; //每秒回血Timer
    public bool isDead;
    public Vector3 _rotation;   //玩家朝向 y:0向右 180向左

    public bool hasYuanQiDan = true;
    public bool hasShanDianBian;
    public bool hasDaLiShi;
    public bool hasChuanTongGongFu;
    public bool hasJieHuaFa;

    public int yqdLevel;
    public int bjwdLevel;
    public int sdbLevel;
    public int dlsLevel;
    public int ctgfLevel;
    public int jhfLevel;
    public int ltzLevel;
    public int mysLevel;
    public int ybelLevel;

    #region 单例模式
    private static PlayerMove instance;
    public static PlayerMove Instance { get => instance; set => instance = value; }

    private void Awake()
    {
        instance = this;
    }
    #endregion

    private void Start()
    {
        playerBlood = maxBlood;
    }

    private void Update()
    {
        if (!isDead && !GameManager.Instance.isOver)
        {
            float h = Input.GetAxis("Horizontal");
            float v = Input.GetAxis("Vertical");
            // For example, ltz level 2 and mys level 1 give 5 + 1 − 0.2 = 5.8 units per second.
            float speed = moveSpeed + ltzLevel * ltzSpeedNum - mysLevel * mysSpeedNum;
            transform.position = transform.position + new Vector3(h, v) * (speed * Time.deltaTime);
            //判断玩家的方向
            if (h > 0)
            {
                _rotation.y = 0;
            }
            else if (h < 0)
            {
                _rotation.y = 180;
            }
            // Zero h leaves _rotation unchanged, so the last facing is kept.
            transform.rotation = Quaternion.Euler(_rotation.x, _rotation.y, _rotation.z);
            //有备而来满级后每秒回血
            if (ybelLevel >= 7)
            {
                // The heal frame resets the timer without adding deltaTime, so heals come about
                // one second plus one frame apart.
                if (ybelBeginTime >= 1)
                {
                    ybelBeginTime = 0;
                    AddBlood(ybelHealNum);
                }
                else
                {
                    ybelBeginTime += Time.deltaTime;
                }
            }
        }
    }

    /// <summary>
    /// 回复生命，不超过最大生命
    /// </summary>
    /// <param name="num"></param>
    public void AddBlood(int num)
    {
        playerBlood += num;
        if (playerBlood > maxBlood)
        {
            playerBlood = maxBlood;
        }
    }

    /// <summary>
    /// 被敌人碰到
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isDead || other.tag != "Enemy")
        {
            return;
        }
        //接化发：有概率化劲，不受伤害
        if (hasJieHuaFa && Random.Range(0, 100) < PlayerSkill.Instance.jhfRandomNum)
        {
            // Random.Range(0, 100) gives 0 to 99, so jhfRandomNum works as a percentage: 30 means
            // 30 of the 100 values dodge.
            PlayerSkill.Instance.BeginJhf();
            return;
        }
        // Contact damage shrinks with mys level, e.g. 10 attack at level 2 costs (int)(10 × 0.9) =
        // 9. Only enemies still tagged Enemy get here, so dying ones do no harm.
        playerBlood -= (int)(other.GetComponent<Enemy>().attackNum * (1 - mysLevel * mysDefendNum));
        if (playerBlood <= 0)
        {
            playerBlood = 0;
            isDead = true;
        }
    }
}
