using UnityEngine;

/// <summary>
/// 金币旋转: 每秒按 EffectManager.m_vGoldRotationValue 的角度转动
/// </summary>
public class GoldRotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(Singleton<EffectManager>.instance.m_vGoldRotationValue * Time.deltaTime);
    }
}
