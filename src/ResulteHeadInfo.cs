using UnityEngine;

/// <summary>
/// 结束时用来显示怪物头像框
/// </summary>
public class ResulteHeadInfo : MonoBehaviour {

	/// <summary>
	/// 怪物头像
	/// </summary>
	public UISprite headIcon;
	/// <summary>
	/// 怪物名字
	/// </summary>
	public UILabel monstorName;
	/// <summary>
	/// 没有处罚的怪物
	/// </summary>
	public UISprite iconShade;
	/// <summary>
	/// 设置怪物信息
	/// </summary>
	/// <param name="monstorID">Monstor I.</param>
	public void SetHeadInfo(int monstorID)
	{
		ProtomonstorInfo item=Singleton<ProtoManager>.instance.ProtoMonstorInfoMgrTabel.get(monstorID);
		headIcon.spriteName=item.dieIcon;
		monstorName.text=item.monsterName;
		iconShade.gameObject.SetActive(false);
	}

	public void SetNoKillMonstor(bool isTrue)
	{
		iconShade.gameObject.SetActive(isTrue);
	}
}
