/*
 * Fires the player's automatic skills each frame from per-skill timers, with each skill's strength
 * set by level values read from PlayerMove.Instance. Update refreshes the shared enemys array,
 * then UseSkill advances the timers and calls the Use methods, which lean on two target helpers:
 * GetMinDistanceEnemy aims the homing shot and GetRandomEnemy fills sdbEnemys. Projectiles are
 * made by setting fields on a template object and then calling Instantiate, so every clone carries
 * the values set just before it. The jhf effect runs on a one-second window that BeginJhf opens
 * and FinishJhf closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSkill : MonoBehaviour
{
	/// <summary>
	/// Template for the yqd shots; UseYQD writes deadTime and attackNum on it before each volley,
	/// so those values reach every clone made in that call.
	/// </summary>
	public GameObject yuanQiDanObj;
	/// <summary>
	/// Only the first interval uses this starting value; UseYQD rewrites it after every shot from
	/// PlayerMove.Instance.bjwdLevel, so the new cooldown applies from the next interval.
	/// </summary>
	public float yqdCd = 1.5f; //为1.5秒
	/// <summary>
	/// Seconds gathered toward yqdCd; UseSkill sets it back to 0 on the frame the shot fires.
	/// </summary>
	public float yqdBeginTime;
	public Transform yqdpos;
	
	public bool hasYuanQiDan = true;
	
	public GameObject sdbObj;
	public float sdbCd = 5;
	public float sdbBeginTime;
	public bool hasShanDianBian;
	public int sdbAttackNum;
	/// <summary>
	/// Built afresh on every UseSDB cast and filled by GetRandomEnemy with at most five distinct
	/// enemies.
	/// </summary>
	private List<GameObject> sdbEnemys;
	
	public GameObject dlsObj;
	public float dlsCd = 3;
	public float dlsBeginTime;
	public bool hasDaLiShi;
	public int dlsAttackNum;
	public float dlsAttackRange;
	/// <summary>
	/// Needs at least four entries: UseDLS draws x between entries 2 and 3 and y between entries 1
	/// and 0.
	/// </summary>
	public float[] dlsRange;
	
	public float ctgfCd = 3;
	public float ctgfCircle = 1.5f; //1.5秒转一圈
	public float ctgfBeginTime;
	public bool hasChuanTongGongFu;
	public int ctgfAttackNum;
	/// <summary>
	/// Degrees per second added to ctgfAngle; for example 240 gives one full turn every 1.5
	/// seconds.
	/// </summary>
	public float ctgfCircleSpeed;
	public GameObject[] ctgfHandObjs;
	public Transform middlePos;
	public float ctgfAngle;
	public float angleNew;
	
	public GameObject jhfObj;
	/// <summary>
	/// Length in seconds of the window that BeginJhf opens; UseSkill closes it by calling
	/// FinishJhf.
	/// </summary>
	private float jhfTime = 1f;
	public bool hasJieHuaFa;
	public int jhfAttackNum;
	public float jhfRandomNum;
	public bool isBackBullet;
	public GameObject[] jhfBackObj;
	private float jhfBeginTime;
	/// <summary>
	/// True from BeginJhf until UseSkill's timer reaches jhfTime.
	/// </summary>
	public bool isJhf;
	
	/// <summary>
	/// UseSkill and the Use methods read unlock flags and levels from PlayerMove.Instance, not from
	/// these same-named fields.
	/// </summary>
	public int yqdLevel;
	public int bjwdLevel;
	public int sdbLevel;
	public int dlsLevel;
	public int ctgfLevel;
	public int jhfLevel;
	
	public AudioSource yqdMusic;
	public AudioSource sdbMusic;
	
	/// <summary>
	/// Refreshed at the start of each Update, so both target helpers see the enemies tagged "Enemy"
	/// in the current frame.
	/// </summary>
	private GameObject[] enemys;
	
	/// <summary>
	/// Set in Awake; if several copies exist, the last one to wake is the one that stays.
	/// </summary>
	private static PlayerSkill instance;
	public static PlayerSkill Instance
	{
		get{ return instance;}
		set{ instance = value;}

	}
	void Awake()
	{
		instance = this;
	}

	// Update is called once per frame
	void Update ()
	{
		// The search runs before the game-over check, so the array stays current even while no
		// skills fire.
		enemys = GameObject.FindGameObjectsWithTag("Enemy");
	    if(!GameManager.Instance.isOver && !PlayerMove.Instance.isDead)
		{
			UseSkill();
		}
	}
	
	/// <summary>
	/// Runs only while the game is live. Every timer freezes during game over or death because
	/// deltaTime is added only here.
	/// </summary>
	private void UseSkill()
	{
		if(PlayerMove.Instance.hasYuanQiDan)
		{
			// The frame that fires resets to 0 and adds no deltaTime, so with a 1.4 s cooldown at
			// 60 fps a shot lands about every 85 frames.
			if(yqdBeginTime >= yqdCd)
			{
				UseYQD();
				yqdBeginTime = 0;
			}
			else
			{
				yqdBeginTime += Time.deltaTime;
			}
		}
		if(PlayerMove.Instance.hasShanDianBian)
		{
			if(sdbBeginTime >= sdbCd)
			{
				UseSDB();
				sdbBeginTime = 0;
			}
			else
			{
				sdbBeginTime += Time.deltaTime;
			}
		}
		if(PlayerMove.Instance.hasDaLiShi)
		{
			if(dlsBeginTime >= dlsCd)
			{
				UseDLS();
				dlsBeginTime = 0;
			}
			else
			{
				dlsBeginTime += Time.deltaTime;
			}
		}
		if(PlayerMove.Instance.hasChuanTongGongFu)
		{
			// Subtracting 360 keeps the angle in [0, 360) as long as one frame's step stays below
			// a full turn.
			ctgfAngle += Time.deltaTime * ctgfCircleSpeed;
			if(ctgfAngle >= 360f)
			{
				ctgfAngle -= 360;
			}
			UseCTGF();
		}
		if(PlayerMove.Instance.hasJieHuaFa)
		{
			// The window only counts down after BeginJhf sets isJhf; FinishJhf fires once when the
			// timer reaches jhfTime.
			if(isJhf)
			{
				if(jhfBeginTime >= jhfTime)
				{
					jhfBeginTime = 0;
					isJhf = false;
					FinishJhf();
				}
				else
				{
					jhfBeginTime += Time.deltaTime;
				}
			}
			// Runs every frame while the skill is unlocked, whether or not a window is open, so
			// jhfRandomNum follows level changes right away.
			UseJHF();
		}
	}
	
	/// <summary>
	/// Aims one volley at the nearest enemy. When no enemy is found, initialRotation stays 0 and
	/// the volley still fires along the default direction.
	/// </summary>
	private void UseYQD()
	{
		Vector3 OtherVector = GetMinDistanceEnemy(this.transform); //这个OtherVector是离玩家最近的敌人的位置, 如果这个值为new Vector3(-10, -10, -10), 说明没有敌人(或敌人都死了)
		float initialRotation = 0;
		// GetMinDistanceEnemy returns this value to mean that enemys was null or empty.
		if(OtherVector != new Vector3(-10, -10, -10))
		{
			// Vector3.Angle gives an unsigned 0 to 180 degree value. The branches below pick the
			// sign by whether the enemy sits above the player, and pick the reference axis by
			// facing. For example, with an enemy straight above along a line at right angles to
			// yqdpos.right the result is +90, and straight below it is -90.
			Vector3 newVector = OtherVector - yqdpos.position;
			//判断玩家的方向
			if(PlayerMove.Instance._rotation.y == 0)
			{
				//玩家向右
				if(this.transform.position.y <= OtherVector.y) //玩家的Y坐标小于等于敌人的Y坐标，顺时针为正
				{
					initialRotation = Vector3.Angle(-yqdpos.right, newVector);
				}
				else //玩家的Y坐标大于敌人的Y坐标,逆时针为负
				{
					initialRotation = -Vector3.Angle(-yqdpos.right, newVector);
				}
			}
			else
			{
				//玩家向左
				if(this.transform.position.y <= OtherVector.y) //玩家的Y坐标小于等于敌人的Y坐标，顺时针为正
				{
					initialRotation = Vector3.Angle(yqdpos.right, newVector);
				}
				else //玩家的Y坐标大于敌人的Y坐标,逆时针为负
				{
					initialRotation = -Vector3.Angle(yqdpos.right, newVector);
				}
			}		
		}
		//播放音频
		PlayMusic("yqd");
		// Each level sets the cooldown for the next interval and the shot lifetime. Level 1
		// changes only the cooldown, so deadTime keeps whatever value the template last held.
		if(PlayerMove.Instance.bjwdLevel == 0)
		{
			yqdCd = 1.4f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = .5f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 1)
		{
			yqdCd = 1.4f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 2)
		{
			yqdCd = 1.2f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = .8f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 3)
		{
			yqdCd = 1f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = .8f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 4)
		{
			yqdCd = 1f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = 1.2f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 5)
		{
			yqdCd = 0.8f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = 1.2f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 6)
		{
			yqdCd = 0.8f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = 3f;
		}
		else if(PlayerMove.Instance.bjwdLevel == 7)
		{
			yqdCd = 0.6f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = 3f;
		}
		else 
		{
			yqdCd = 0.6f;
			yuanQiDanObj.GetComponent<BulletSkill>().deadTime = 3f;
		}
		//判断使用几级元气弹
		if(PlayerMove.Instance.yqdLevel == 0)
		{
			// Levels 0 to 8+ spread shots around initialRotation: one shot, then 0/-15, then
			// 0/±15, then add +30, then ±30, with attackNum rising from 20 to 50.
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 20;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
		}
		else if(PlayerMove.Instance.yqdLevel == 1)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 20;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			// Two shots at levels 1 and 2: one aimed and one turned 15 degrees clockwise of it.
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
		}
		else if(PlayerMove.Instance.yqdLevel == 2)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 30;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
		}
		else if(PlayerMove.Instance.yqdLevel == 3)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 30;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			// Three shots from level 3: aimed, +15 and -15.
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
		}
		else if(PlayerMove.Instance.yqdLevel == 4)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 40;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
		}
		else if(PlayerMove.Instance.yqdLevel == 5)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 40;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
			// Four shots at levels 5 and 6: the extra one sits at +30 with no -30 partner.
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+30));
		}
		else if(PlayerMove.Instance.yqdLevel == 6)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 50;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+30));
		}
		else if(PlayerMove.Instance.yqdLevel == 7)
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 50;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+30));
			// From level 7 the fan is symmetric: five shots at 0, ±15 and ±30.
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-30));
		}
		else //游戏满级
		{
			yuanQiDanObj.GetComponent<BulletSkill>().attackNum = 50;
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-15));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation+30));
			Instantiate(yuanQiDanObj, yqdpos.position, Quaternion.Euler(0,0,initialRotation-30));
		}

	}
	
	/// <summary>
	/// Hits up to five enemies at once and applies damage straight to the Enemy component, with no
	/// projectile carrying it.
	/// </summary>
	private void UseSDB()
	{
		//播放音频
		PlayMusic("sdb");
		// As with yqd, the cooldown set here governs the wait before the next cast, not this one.
		if(PlayerMove.Instance.sdbLevel == 0)
		{
			sdbCd = 5f;
			sdbAttackNum = 15;
		}
		else if(PlayerMove.Instance.sdbLevel == 1)
		{
			sdbCd = 5f;
			sdbAttackNum = 15;
		}
		else if(PlayerMove.Instance.sdbLevel == 2)
		{
			sdbCd = 5f;
			sdbAttackNum = 20;
		}
		else if(PlayerMove.Instance.sdbLevel == 3)
		{
			sdbCd = 4.5f;
			sdbAttackNum = 20;
		}
		else if(PlayerMove.Instance.sdbLevel == 4)
		{
			sdbCd = 4f;
			sdbAttackNum = 20;
		}
		else if(PlayerMove.Instance.sdbLevel == 5)
		{
			sdbCd = 4f;
			sdbAttackNum = 30;
		}
		else if(PlayerMove.Instance.sdbLevel == 6)
		{
			sdbCd = 3f;
			sdbAttackNum = 35;
		}
		else if(PlayerMove.Instance.sdbLevel == 7)
		{
			sdbCd = 2f;
			sdbAttackNum = 40;
		}
		else //游戏满级
		{
			sdbCd = 2f;
			sdbAttackNum = 40;
		}
		//找到距离最近的5个的敌人
		sdbEnemys = new List<GameObject>();
		// Each call marks its pick with isSdbSign, so the five calls choose the five nearest
		// distinct enemies. When fewer are in reach, the extra calls add nothing.
		for(int i = 0; i < 5; i++)
		{
			GetRandomEnemy(this.transform);
		}
		// The list was just created, so the null check always passes; the Count check skips all
		// work when no enemy qualified.
		if(sdbEnemys != null && sdbEnemys.Count > 0)
		{
			for(int i = 0; i < sdbEnemys.Count; i++)
			{
				// Spawns at the enemy's middlePos and becomes its child so the bolt follows the
				// enemy.
				GameObject tmpBoltObj = Instantiate(sdbObj, sdbEnemys[i].GetComponent<Enemy>().middlePos.position, Quaternion.identity);
				tmpBoltObj.transform.parent = sdbEnemys[i].transform; //把闪电鞭设置为敌人的子物体
				// Damage is attack times (1 - defendNum), truncated by the int cast. For example,
				// 20 attack against defendNum 0.25 removes 15 blood.
				sdbEnemys[i].GetComponent<Enemy>().enemyBlood -= (int)(sdbAttackNum * (1 - sdbEnemys[i].GetComponent<Enemy>().defendNum));
				if(sdbEnemys[i].GetComponent<Enemy>().enemyBlood <= 0)
				{
					// Blood is clamped to 0 before the boss health bars read it, so a killing blow
					// shows an empty bar, never a negative value.
					sdbEnemys[i].GetComponent<Enemy>().enemyBlood = 0;
					if(sdbEnemys[i].GetComponent<Enemy>().bossType == "MLA")
					{
						GameController.Instance.SetMLAHealthBar(sdbEnemys[i].GetComponent<Enemy>().enemyBlood);
					}
					else if(sdbEnemys[i].GetComponent<Enemy>().bossType == "LYJ")
					{
						GameController.Instance.SetLYJHealthBar(sdbEnemys[i].GetComponent<Enemy>().enemyBlood);
					}
					sdbEnemys[i].GetComponent<Enemy>().isDead = true;
					sdbEnemys[i].GetComponent<Animator>().SetBool("isDead", true);
					// Retagging keeps the enemy out of the next frame's
					// FindGameObjectsWithTag("Enemy"), so no later skill targets it.
					sdbEnemys[i].GetComponent<Enemy>().transform.tag = "DeadEnemy";
					// The capsule collider is checked first; the box collider is turned off only
					// when no capsule is present.
					if(null != sdbEnemys[i].transform.GetComponent<CapsuleCollider2D>())
					{
	        			sdbEnemys[i].transform.GetComponent<CapsuleCollider2D>().enabled = false;
					}
					else if(null != sdbEnemys[i].transform.GetComponent<BoxCollider2D>())
					{
						sdbEnemys[i].transform.GetComponent<BoxCollider2D>().enabled = false;
					}
				}
				else
				{
					if(sdbEnemys[i].GetComponent<Enemy>().bossType == "MLA")
					{
						GameController.Instance.SetMLAHealthBar(sdbEnemys[i].GetComponent<Enemy>().enemyBlood);
					}
					else if(sdbEnemys[i].GetComponent<Enemy>().bossType == "LYJ")
					{
						GameController.Instance.SetLYJHealthBar(sdbEnemys[i].GetComponent<Enemy>().enemyBlood);
					}
					if(sdbEnemys[i].GetComponent<Enemy>().hasHurtAnim)
					{
						sdbEnemys[i].GetComponent<Animator>().SetBool("isHurt", true);
					}
				}
				// Clearing the mark after the hit lets the same enemy be picked again on the next
				// cast; the mark only keeps picks distinct within one cast.
				sdbEnemys[i].GetComponent<Enemy>().isSdbSign = false; //恢复伤害标志位
			}
		}
	}
	
	private void UseDLS()
	{
		//随机掉落落雷柱的位置
		Vector3 position = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
		// Pillars per level: one at levels 0 to 2, two at 3 to 4, three at 5 to 6, and four from 7
		// up. Each pillar gets its own random position and angle.
		if(PlayerMove.Instance.dlsLevel == 0)
		{
			dlsCd = 3f;
			dlsAttackNum = 20;
			// The int overload of Random.Range returns a whole number from 0 to 359. That number
			// is used both as the spawn rotation and as dlsAngle on the template, so every clone's
			// two values match.
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom; //因为落雷柱有随机范围,所有此技能即便是多个物体生成,每个生成的物体的角度也都是相等的,这就解决了持续伤害问题
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
		}
		else if(PlayerMove.Instance.dlsLevel == 1)
		{
			dlsCd = 3f;
			dlsAttackNum = 20;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
		}
		else if(PlayerMove.Instance.dlsLevel == 2)
		{
			dlsCd = 3f;
			dlsAttackNum = 25;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
		}
		else if(PlayerMove.Instance.dlsLevel == 3)
		{
			dlsCd = 3f;
			dlsAttackNum = 20;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下一个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			// Each extra pillar draws a fresh position and angle and rewrites the template just
			// before its own Instantiate.
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
		}
		else if(PlayerMove.Instance.dlsLevel == 4)
		{
			dlsCd = 2.5f;
			dlsAttackNum = 30;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下一个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
		}
		else if(PlayerMove.Instance.dlsLevel == 5)
		{
			dlsCd = 2.5f;
			dlsAttackNum = 30;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下三个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
			Vector3 newPosition1 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom2 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom2;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition1, Quaternion.Euler(0, 0, newRandom2));
		}
		else if(PlayerMove.Instance.dlsLevel == 6)
		{
			dlsCd = 2f;
			dlsAttackNum = 40;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下三个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
			Vector3 newPosition1 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom2 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom2;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition1, Quaternion.Euler(0, 0, newRandom2));
		}
		else if(PlayerMove.Instance.dlsLevel == 7)
		{
			dlsCd = 1.5f;
			dlsAttackNum = 50;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下四个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
			Vector3 newPosition1 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom2 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom2;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition1, Quaternion.Euler(0, 0, newRandom2));
			Vector3 newPosition2 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom3 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom3;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition2, Quaternion.Euler(0, 0, newRandom3));
		}
		else //游戏满级
		{
			dlsCd = 1.5f;
			dlsAttackNum = 50;
			float newRandom = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, position, Quaternion.Euler(0, 0, newRandom));
			//掉落下四个落雷柱
			Vector3 newPosition = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom1 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom1;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition, Quaternion.Euler(0, 0, newRandom1));
			Vector3 newPosition1 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom2 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom2;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition1, Quaternion.Euler(0, 0, newRandom2));
			Vector3 newPosition2 = new Vector3(Random.Range(dlsRange[2], dlsRange[3]), Random.Range(dlsRange[1], dlsRange[0]));
			float newRandom3 = Random.Range(0, 360);
			dlsObj.GetComponent<BulletSkill>().dlsAngle = newRandom3;
			dlsObj.GetComponent<BulletSkill>().attackNum = dlsAttackNum;
			Instantiate(dlsObj, newPosition2, Quaternion.Euler(0, 0, newRandom3));
		}
	}
	
	//传统功夫技能
	private void UseCTGF()
	{
		// Runs every frame and only turns hands on. Hands needed: one at levels 0 to 2, two at 3,
		// three at 4, four at 5, five at 6, and six from level 7, so ctgfHandObjs needs at least
		// six entries for the top levels.
		if(PlayerMove.Instance.ctgfLevel == 0 || PlayerMove.Instance.ctgfLevel == 1)
		{
			ctgfAttackNum = 20;
			ctgfHandObjs[0].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 2)
		{
			ctgfAttackNum = 40;
			ctgfHandObjs[0].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 3)
		{
			ctgfAttackNum = 40;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 4)
		{
			ctgfAttackNum = 40;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
			ctgfHandObjs[2].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 5)
		{
			ctgfAttackNum = 50;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
			ctgfHandObjs[2].SetActive(true);
			ctgfHandObjs[3].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 6)
		{
			ctgfAttackNum = 50;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
			ctgfHandObjs[2].SetActive(true);
			ctgfHandObjs[3].SetActive(true);
			ctgfHandObjs[4].SetActive(true);
		}
		else if(PlayerMove.Instance.ctgfLevel == 7)
		{
			ctgfAttackNum = 60;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
			ctgfHandObjs[2].SetActive(true);
			ctgfHandObjs[3].SetActive(true);
			ctgfHandObjs[4].SetActive(true);
			ctgfHandObjs[5].SetActive(true);
		}
		else //游戏满级
		{
			ctgfAttackNum = 60;
			ctgfHandObjs[0].SetActive(true);
			ctgfHandObjs[1].SetActive(true);
			ctgfHandObjs[2].SetActive(true);
			ctgfHandObjs[3].SetActive(true);
			ctgfHandObjs[4].SetActive(true);
			ctgfHandObjs[5].SetActive(true);
		}
	}
	
	//借花发
	private void UseJHF()
	{
		// Sets jhfRandomNum each frame from jhfLevel, rising from 10 to 50.
		if(PlayerMove.Instance.jhfLevel == 0)
		{
			jhfRandomNum = 10;
		}
		else if(PlayerMove.Instance.jhfLevel == 1)
		{
			jhfRandomNum = 10;
		}
		else if(PlayerMove.Instance.jhfLevel == 2)
		{
			jhfRandomNum = 15;
		}
		else if(PlayerMove.Instance.jhfLevel == 3)
		{
			jhfRandomNum = 20;
		}
		else if(PlayerMove.Instance.jhfLevel == 4)
		{
			jhfRandomNum = 30;
		}
		else if(PlayerMove.Instance.jhfLevel == 5)
		{
			jhfRandomNum = 40;
		}
		else if(PlayerMove.Instance.jhfLevel == 6)
		{
			jhfRandomNum = 45;
			// Only level 6 turns on isBackBullet; nothing here sets it back to false, so it stays
			// on at levels 7 and up.
			isBackBullet = true;
		}
		else if(PlayerMove.Instance.jhfLevel == 7)
		{
			jhfRandomNum = 50;
		}
		else //游戏满级
		{
			jhfRandomNum = 50;
		}
	}
	
	//完成借花发
	public void FinishJhf()
	{
		// Hides the effect object; UseSkill calls it once the window reaches jhfTime.
		jhfObj.transform.gameObject.SetActive(false);
	}
	
	//开始借花发
	public void BeginJhf()
	{
		// Moves the effect to middlePos before showing it so it appears at the player's centre
		// point.
		jhfObj.transform.position = middlePos.position;
		jhfObj.SetActive(true);
		isJhf = true;
		// Resetting the timer means a call during an open window restarts the full jhfTime.
		jhfBeginTime = 0;
	}
	
	//获取自己最近的敌人
	private Vector3 GetMinDistanceEnemy(Transform target)
 	{
		// This sentinel is the result whenever enemys is null or empty; UseYQD compares against
		// it.
		Vector3 FinalVector = new Vector3(-10, -10, -10);
		if(enemys != null && enemys.Length != 0)
		{
			GameObject dest = enemys[0];
			// Vector2.Distance ignores z, so only positions on the 2D plane count. On a tie the
			// earlier enemy in the array wins, because the test is a strict less-than.
			float distance = Vector2.Distance(dest.transform.position, target.position);
			for (int i = 0; i < enemys.Length; i++)
			{
				float tempDistance = Vector2.Distance (enemys[i].transform.position, target.position);
				if (tempDistance < distance)
				{
					dest = enemys[i];
					distance = tempDistance;
				}
			}
			FinalVector = dest.transform.position;
		}
		return FinalVector; //返回目标位置
 	}
	
	//游戏开始随机获取5个距离玩家最近的且没有受到伤害的敌人, this.transform代表玩家的坐标,target
	private GameObject GetRandomEnemy(Transform target)
	{
		if(enemys != null && enemys.Length != 0)
		{
			GameObject dest = null;
			// Starting at 100 means an enemy 100 units or more away is never chosen.
			float distance = 100;
			for (int i = 0; i < enemys.Length; i++)
			{
				// Enemies already marked during this cast are skipped, so repeated calls move
				// outward to the next nearest enemy.
				if(!enemys[i].GetComponent<Enemy>().isSdbSign) //敌人身上标记没有受到伤害
				{
					float tempDistance = Vector2.Distance (enemys[i].transform.position, target.position);
					if (tempDistance < distance && !enemys[i].GetComponent<Enemy>().isSdbSign)
					{
						dest = enemys[i];
						distance = tempDistance;
					}
				}
			}
			// Reached when every enemy is marked or out of range; nothing is added to sdbEnemys.
			if(dest == null)
			{
				return null;
			}
			// The mark is what makes the next call in the same cast skip this enemy; UseSDB clears
			// it after applying damage.
			dest.GetComponent<Enemy>().isSdbSign = true; //设置标志位, 表示此敌人已经被选中
			//把dest添加到列表
			sdbEnemys.Add(dest);
			return dest; //返回最近的敌人
		}
		else
		{
			return null;
		}
	}
	
	//播放音频
	public void PlayMusic(string type)
	{
		// Any other type string plays nothing.
		if(type == "yqd")
		{
			yqdMusic.Play();
		}
		else if(type == "sdb")
		{
			sdbMusic.Play();
		}
	}
}
