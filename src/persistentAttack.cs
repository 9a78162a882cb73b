/*
 * Chases the main player and damages them while they stand inside its collider. When it is farther
 * than attackDistance, each update moves it toward the target at speed units per second. While the
 * target's position is inside the collider bounds, a countdown calls AttackPlayer every
 * attackFrequency seconds, with the first hit at once. Leaving the bounds or having no collider
 * sets the countdown back to 0.
 */
using UnityEngine;

public class PersistentAttack : MyOrgan
{
    public Transform target;
    public float attackDistance = 3;
    public float speed = 2;
    public float attackNum ;//攻击值,是最大hp的百分比，整数类型，相当于百分比
    /// <summary>
    /// 攻击间隔
    /// </summary>
    public float attackFrequency = 1;

    public int attackEffectID ;

    float timer = 0.0f;

    public override void Initial()
    {
        if(Singleton<UnitManager>.instance!=null&&Singleton<UnitManager>.instance.mainPlayer!=null)
        {
            target = Singleton<UnitManager>.instance.mainPlayer.transform;
        }
    }

    public override void _Update()
    {
        if (!target)
        {
            return;
        }

        float dis = Vector3.Distance(transform.position, target.position);
        if (dis > attackDistance)
        {
            Vector3 dir = target.position - transform.position;
            transform.position += dir.normalized * speed * Time.deltaTime;
        }

        if(collider != null)
        {
            if (collider.bounds.Contains(target.position))
            {
                timer -= Time.deltaTime;
                if (timer <= 0.0f)
                {
                    // Example: an attackNum of 10 with an hpmax of 500 gives 50 damage, and the
                    // result is cast to int.
                    AttackPlayer((int)((attackNum / 100) * (Singleton<UnitManager>.instance.mainPlayer.heroData.hpmax)), attackEffectID);
                    timer = attackFrequency;
                }

            }
            else
            {
                timer = 0;
            }
        } else
        {
            timer = 0;
        }
    }
}
