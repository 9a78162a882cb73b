/*
 * Carries one hit's data to a unit's LostHp: damage value, combo index, effect and audio ids,
 * reaction flags and the target unit. A value of -1 means no hurt animation or no sound.
 */
using UnityEngine;

public class LostHpInfo
{
    public int[] hurtEffect = null;            //受击特效
    public int lostHpValue;                    //扣血数值
    public int comboCount;                     //第几下打击
    public float hurtType = -1;//-1不播放受击动作
    public bool setForward = true;//是否强制面向
    public bool isPlayHurt = true;//是否播放受击动作
    public Unit attackTarget;//攻击对象
    public bool isBeatBack;//当前点击是否在屏幕下方
    public PlayerData playerData;//受击者数据
    public int die_type = 0;
    public bool isBackAttack = true;
    public int hurtAudio = -1;//受击音效
}
