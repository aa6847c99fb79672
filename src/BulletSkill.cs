/*
 * A projectile copied from a prefab: it moves every frame along its rotation, is removed deadTime
 * game seconds after Start, and hurts anything tagged Enemy it touches.
 */
using UnityEngine;

/// <summary>
/// 技能弹丸：元气弹沿朝向飞行，大理石落地不动；deadTime秒后消失，碰到敌人造成伤害
/// </summary>
public class BulletSkill : MonoBehaviour
{
    public float speed = 10;    //飞行速度，大理石为0
    public float deadTime = 0.5f;   //存在时间
    public int attackNum;
    public float dlsAngle;

    private void Start()
    {
        Destroy(gameObject, deadTime);
    }

    private void Update()
    {
        //角度以向左为0，顺时针为正（见PlayerSkill.UseYQD）
        Vector3 right = transform.right;
        // Zero rotation flies left; a 180° y turn makes right.x −1, so the bullet flies right.
        transform.position = transform.position + new Vector3(-right.x, right.y) * (speed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().Hurt(attackNum);
        }
    }
}
