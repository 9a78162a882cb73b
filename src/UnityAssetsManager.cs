/*
 * Declares shared types: an animation type and id pair, arena fight state codes, asset categories
 * and asset file extensions numbered from 0.
 */
using UnityEngine;


public struct AnimationData
{
    public int _type;
    public int _id;
}

public enum ArenaFightState
{
	ArenaMoveState = 1,
	AreanBeginState = 2,
	ArenaAttackState = 3,
	ArenaCheckEnemyState = 4,
	ArenaDieState = 5,
	ArenaCheckTargetDie = 6,
    ArenaSkill = 7,
    ArenaGameOver = 8,
    ArenaPetSkill = 9,
    /// <summary>
    /// These aliases reuse existing values, so ArenaCheckEnemy and ArenaCheckMoveState are both 4,
    /// and a switch cannot list both as cases.
    /// </summary>
    ArenaBegine = AreanBeginState, ArenaMove = ArenaMoveState, ArenaCheckEnemy = ArenaCheckEnemyState, ArenaDie = ArenaDieState, ArenaCheckMoveState = ArenaCheckEnemyState,
}



public enum AssetType
{
    Effect = 1,
    /// <summary>
    /// Unnumbered members count on from Effect = 1, so Shard is 2 and AtlasCut is 19.
    /// </summary>
    Shard ,
    Monster ,
    Player ,
    Scene ,
    Audio ,
    Atlas,
    MainSceneUI ,
    FightUi,
    Textures ,
    CommonUI,
    NewcomerUI,
    DataTabel,
    None,
    EffectCut ,
    MainSceneUICut ,
    FightUiCut ,
    CommonUICut,
    AtlasCut,
}


public enum AssetExtension
{
	prefab = 0,
	txt = 1,
	fbx = 2,
	controller = 3,
	unity = 4,
	mp3 = 5,
	wav = 6,
	mat = 7,
	png = 8,
	ogg = 9,
	anim = 10,
}
