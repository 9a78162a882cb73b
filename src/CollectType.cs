/// <summary>
/// Numbered from 1, so zero names no collection type.
/// </summary>
public enum CollectType
{
	Monster = 1,//收集怪
	Clothes = 2,//收集衣服
	Ghost = 3,//怪物装备后变为英雄,英雄可装备怪(图鉴上)
	Treasures = 4,//收集法宝
	Gift = 5,//鱼丸赠送
}
