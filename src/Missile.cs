/*
 * Launches effects from this object along quadratic Bezier curves toward configured targets.
 * CallSkill waits each PointModel's delay in turn and starts a separate launch coroutine per
 * point, so flights can overlap. Each launch aims at a random spot on a random target's renderer
 * bounds, moves a spawned effect there while raising the start, update and end callbacks, then
 * spawns a hit effect. activeLaunches lets the last point's launch wait for the others before it
 * raises lauchOver and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
///子弹描述：子弹有两种运动方式，类似导弹一样追踪对方，类似炸弹一样仅做距离运动
///子弹创建：配置已经被发射到的目标


[AddComponentMenu("Bezier/Missile")]
public class Missile : MonoBehaviour
{
    /// <summary>
    /// Raised once per launch, one frame after the flying effect is spawned at this object's
    /// position.
    /// </summary>
    public System.Action<GameObject, PointModel> starLauch;
    /// <summary>
    /// Raised every flight frame with progress rising from 0 to 1.
    /// </summary>
    public System.Action<GameObject, PointModel, float> updateLauch;
    /// <summary>
    /// Raised on impact with the chosen target's object; MissileRotation subscribes to it.
    /// </summary>
    public System.Action<GameObject, PointModel> endLauch;
    /// <summary>
    /// Receives this missile after every launch has finished, just before this object is destroyed.
    /// </summary>
    public System.Action<Missile> lauchOver;
    public List<PointModel> points = new List<PointModel>();
    /// <summary>
    /// Count of BeginLaunch coroutines started and not yet finished, shared by all launches.
    /// </summary>
    private int activeLaunches = 0;

    // Use this for initialization
    void Start()
    {

    }

    public void CallSkill()
    {
        StartCoroutine(Call());
    }

    void OnDestroy()
    {
        starLauch = null;
        updateLauch = null;
        endLauch = null;
        lauchOver = null;
    }

    IEnumerator Call()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Delays run one after another, so delays of 0.2 and 0.3 start launches at 0.2 s and
            // 0.5 s.
            yield return new WaitForSeconds(points[i].delay);

            // Only the last point's launch is flagged to finish the missile.
            if (i == points.Count - 1)
            {
                //最后一个点
                this.StartCoroutine(BeginLaunch(points[i], true));
            }
            else
            {
                this.StartCoroutine(BeginLaunch(points[i], false));
            }
        }
    }

    IEnumerator BeginLaunch(PointModel md, bool isOver)
    {
        activeLaunches++;
        PointModel model = md;
        // A point with no targets launches nothing, but still releases the counter and can end the
        // missile below.
        if (model.endPoint.Count > 0)
        {
            float progress = 0;
            Vector3 _starPoint = transform.position;
            int randomIndex = Random.Range(0, model.endPoint.Count);
            // A missing target takes the same ending path as below: the counter is released, and
            // if this is the last point the launch waits for the others before finishing.
            if (model.endPoint[randomIndex] == null) { activeLaunches--; if (isOver && lauchOver != null) { while (activeLaunches > 0) yield return 0; lauchOver(this); Destroy(gameObject); } yield break; }
            // Aims at the bounds of the first Renderer found under the target, so the target must
            // have one.
            Vector3 _endPoint = GetRandomPoint(model.endPoint[randomIndex].GetComponentInChildren<Renderer>().bounds);
            // The midpoint between this object and the target's position, which the control point
            // is offset from.
            Vector3 center = (transform.position + model.endPoint[randomIndex].position) * 0.5f;
            GameObject _missile = null;
            GameObject _hurtEffect = null;
            //创建导弹
            if (model.effect != null)
            {
                _missile = Instantiate(model.effect) as GameObject;
            }
            else
            {
                GameObject effect;
                if (string.IsNullOrEmpty(model.bundleName))
                {
                    effect = ioo.efectManager.Get(model.effectName);
                }
                else
                {
                    effect = ioo.efectManager.Get(model.effectName);
                }
                _missile = Instantiate(effect) as GameObject;
            }
            _missile.transform.position = transform.position;

            MissileRotation missRotation = _missile.GetComponent<MissileRotation>();
            if (missRotation != null) missRotation.missile = this;

            yield return 0;

            if (starLauch != null) starLauch(_missile, model);

            //导弹发射
            while (progress < 1)
            {
                // Progress grows by speed per second and is clamped at 1, so a speed of 2 lands in
                // about 0.5 s, and a speed of 0 never lands.
                progress += Time.deltaTime * model.speed;
                progress = Mathf.Min(progress, 1);
                // The control point is the midpoint moved radian units along up, rotated angle
                // degrees about Z. For example, angle 90 with radian 3 bows the curve 3 units
                // toward -X.
                Vector3 _center = (Quaternion.Euler(0, 0, model.angle) * Vector3.up * model.radian) + center;
                // _starPoint was captured when the launch began, so moving this object later does
                // not shift the curve's start.
                Vector3 bez = BezerCalculate(progress, _starPoint, _center, _endPoint);

                // The effect faces the fixed end point, not its direction of travel.
                _missile.transform.LookAt(_endPoint);
                _missile.transform.position = bez;

                if (updateLauch != null && _missile != null) updateLauch(_missile, model, progress);
                yield return 0;
            }
            //导弹击中目标后的特效播放
            if (model.hurtEffect != null)
            {
                _hurtEffect = Instantiate(model.hurtEffect) as GameObject;
            }
            else
            {
                GameObject effect;
                if (string.IsNullOrEmpty(model.hurtEffectBundleName))
                {
                    effect = ioo.efectManager.Get(model.hurtEffectName);
                }
                else
                {
                    effect = ioo.efectManager.Get(model.hurtEffectName);
                }
                _hurtEffect = Instantiate(effect) as GameObject;
            }
            // The hit effect spawns where the flight stopped, which is the end point because
            // progress reached 1.
            _hurtEffect.transform.position = _missile.transform.position;

            if (endLauch != null)
            {
                // Exceptions from endLauch are only logged, so the effect is still destroyed and
                // the counter still released.
                try
                {
                    endLauch(model.endPoint[randomIndex].gameObject, model);
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }
            //销毁导弹
            Destroy(_missile);
        }
        activeLaunches--;
        // The last launch yields each frame until the earlier ones finish. If lauchOver is null,
        // this object is not destroyed here.
        if (isOver && lauchOver != null)
        {
            while (activeLaunches > 0) yield return 0;
            lauchOver(this);
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 计算当前坐标
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="star"></param>
    /// <param name="chenter"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    Vector3 BezerCalculate(float progress, Vector3 star, Vector3 chenter, Vector3 end)
    {
        // Uses (1-t)^2 start + 2t(1-t) control + t^2 end, so at t=0.5 the weights are 0.25, 0.5
        // and 0.25.
        return (star * Mathf.Pow((1 - progress), 2)) + 2 * progress * (1 - progress) * chenter + Mathf.Pow(progress, 2) * end;
    }
    /// <summary>
    /// 获取导弹目标点的随机位置
    /// </summary>
    /// <param name="b">导弹目标的轴心位置，一般会是怪物的中心</param>
    /// <returns></returns>
    Vector3 GetRandomPoint(Bounds b)
    {
        // Picks one of the bounds' six faces at random and a random point on it, so the hit lands
        // on the box surface.
        Vector3 min = b.min;
        Vector3 max = b.max;
        Vector3 shang = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), max.z);
        Vector3 xia = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), min.z);
        Vector3 you = new Vector3(max.x, Random.Range(min.y, max.y), Random.Range(min.z, max.z));
        Vector3 zuo = new Vector3(min.x, Random.Range(min.y, max.y), Random.Range(min.z, max.z));
        Vector3 z = new Vector3(Random.Range(min.x, max.x), max.y, Random.Range(min.z, max.z));
        Vector3 d = new Vector3(Random.Range(min.x, max.x), min.y, Random.Range(min.z, max.z));
        Vector3[] items = { shang, xia, you, zuo, z, d };
        Vector3 point = items[Random.Range(0, 6)];
        return point;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
