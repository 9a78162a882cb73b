/*
 * Holds pet animator names and rest action numbers as consts in an internal static class. Its
 * birth and death values, "appear" and "death", differ from the NPC ones.
 */
using System;

/** 宠物专用的常量类
 */
internal static class CommonPet
{
    public const String ANIMATOR_IDE = "ide";
    public const String ANIMATOR_REST1 = "rest1";
    public const String ANIMATOR_REST2 = "rest2";
    public const String ANIMATOR_BIRTH = "appear";
    public const String ANIMATOR_DISAPPEAR = "disappear";
    public const String ANIMATOR_STRENGTHEN = "strengthen";
    public const String ANIMATOR_LV_UP = "lvup";
    public const String ANIMATOR_DEAD = "death";
    /// <summary>
    /// The first attack value has no number; the rest go from "attack02" to "attack06".
    /// </summary>
    public const String ANIMATOR_ATTACK =  "attack";
    public const String ANIMATOR_ATTACK2 = "attack02";
    public const String ANIMATOR_ATTACK3 = "attack03";
    public const String ANIMATOR_ATTACK4 = "attack04";
    public const String ANIMATOR_ATTACK5 = "attack05";
    public const String ANIMATOR_ATTACK6 = "attack06";
    public const String ANIMATOR_SPECIALLY_SKILL01 = "speciallySkill01";
    public const String ANIMATOR_SPECIALLY_SKILL02 = "speciallySkill02";
    public const String ANIMATOR_SPECIALLY_SKILL03 = "speciallySkill03";
    public const String ANIMATOR_SPECIALLY_SKILL04 = "speciallySkill04";
    public const String ANIMATOR_SPECIALLY_SKILL05 = "speciallySkill05";
    public const String ANIMATOR_SPECIALLY_SKILL06 = "speciallySkill06";
    /// <summary>
    /// Rest actions are 1 and 2 while the count is 3, one above the highest.
    /// </summary>
    public const int nAnimatorRestAction1 = 1;
    public const int nAnimatorRestAction2 = 2;
    public const int nAnimatorRestCount = 3;
    public const String ANIMATOR_EXHIBIT = "showAction";
}
