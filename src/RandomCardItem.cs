/*
 * Shows a reward card and grants its content when it is opened. SetItemInfo picks what it shows:
 * id 1 draws a random value from the current level's list, and other ids come from the item table,
 * with 1001 also showing a count and a green tag. OnClickOpen plays the open animation, disables
 * the collider and grants the reward: to the fight panel, to the bag, to the box when the bag
 * weight check fails, or to neither with a tip. ShowCollider makes the card clickable only after
 * SetItemInfo, and not after NoClick.
 */
using UnityEngine;

public class RandomCardItem : MonoBehaviour {

	public UISprite itemIcon;
	public UILabel itemName;
	public UILabel headCount;
	public TweenRotation openItem;
	public TweenRotation closeItem;
	public GameObject effectCard;
	public GameObject TipLabel;
	public GameObject BoxTipLabel;
	public UILabel count;
	public GameObject greenTag;

	public int cardItemId;
	public int cardCount = 0;
	/// <summary>
	/// SetItemInfo sets this to true and NoClick sets it to false; ShowCollider enables clicking
	/// only when it is true.
	/// </summary>
	private bool isAllkill = false;


	public void SetItemInfo(int itemId){
		cardItemId = itemId;
		cardCount = 1;
		isAllkill = true;
		// The level row is looked up by the current scene id.
		Protoinstance_level protoinstance_level = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
		if(itemId == 1){
			// The upper bound of Random.Range for ints is exclusive, so the index runs from 0 to
			// Count - 1; an empty list makes index 0 throw.
			int itemCount = UnityEngine.Random.Range(0, protoinstance_level.curLevelGetRandomIns.Count);
			int InsValue = protoinstance_level.curLevelGetRandomIns[itemCount];
			cardCount = InsValue;
			itemIcon.gameObject.SetActive(false);
			headCount.gameObject.SetActive(true);
			headCount.text = InsValue.ToString();
			itemName.text = "+Ins";
			greenTag.SetActive(false);
		}else{
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);
			itemIcon.spriteName = protoitemMessage.iconName;
			itemName.text = protoitemMessage.name;
			itemIcon.gameObject.SetActive(true);
			headCount.gameObject.SetActive(false);
			if(itemId == 1001){
				//金币
				int imte = UnityEngine.Random.Range(0 , 1);
				cardCount = imte;
				count.text = imte.ToString();
				greenTag.SetActive(true);
			}else{
				greenTag.SetActive(false);
			}
		}
	}

	public void NoClick(){
		isAllkill = false;
	}

	/// <summary>
	/// The collider is turned off before the reward is granted, so the card can be opened only once
	/// until ShowCollider runs again.
	/// </summary>
	public void OnClickOpen(){
		effectCard.SetActive(true);
		ShowOpen();
		TipLabel.SetActive(false);
		if(BoxTipLabel!=null){
			BoxTipLabel.gameObject.SetActive(false);
		}
		//取消点击效果
		GetComponent<BoxCollider2D>().enabled = false;
		//送物品
		if(cardItemId == 1){
			//送ins
			Singleton<panelFight>.instance.SetInsValue(cardCount);
			Singleton<panelFight>.instance.insValue.text = ioo.dataManager.playerAttr.CurrentInsValue.ToString();
			Singleton<EventSystemManager>.instance.ExcuteEvent("OnResultGetInsCard", cardCount);
		}else if(cardItemId == 1001){
			Singleton<BagManager>.instance.PutInBag(cardItemId , cardCount);//送金币
		}else{
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(cardItemId);
			// An item goes to the bag when bagSupportWeight plus its weight is at most
			// GetAllBagWeight(): 40 + 5 against 50 passes, 48 + 5 does not.
			if(PlayerAnimController.instance.bagSupportWeight + protoitemMessage.itemweight <= Singleton<BagManager>.instance.GetAllBagWeight()){
				Singleton<BagManager>.instance.PutInBag(cardItemId , 1);//送普通物品
			}else{
				// It falls back to the box only within mostBoxWeight; otherwise the item is
				// granted nowhere and only the tip is shown.
				if(Singleton<BagManager>.instance.boxWeight + protoitemMessage.itemweight <= Singleton<BagManager>.instance.mostBoxWeight){
					Singleton<BagManager>.instance.PutInBox(cardItemId);//送到背包
					TipLabel.gameObject.SetActive(true);//显示托管背包
					if(Singleton<UIManager>.instance.getUIPanelState("panelFightResulte")){
						Singleton<EventSystemManager>.instance.ExcuteEvent("OnResultBagFull");
					}
				}else{
					//已满，送不了了
					if(BoxTipLabel!=null){//显示托管背包
						BoxTipLabel.gameObject.SetActive(true);
					}
					if(Singleton<UIManager>.instance.getUIPanelState("panelFightResulte")){
						Singleton<EventSystemManager>.instance.ExcuteEvent("OnResultBagFull");
					}
				}
			}
		}
		// Counts every opened card while the result panel is open, including ones that could not
		// be stored.
		if(Singleton<UIManager>.instance.getUIPanelState("panelFightResulte")){
			Singleton<BagManager>.instance.resultGetItemCount++;
		}

	}

	/// <summary>
	/// Hides the closed face and enables the opening rotation tween.
	/// </summary>
	public void ShowOpen(){
		closeItem.gameObject.SetActive(false);
		openItem.enabled = true;
	}

	public void ShowCollider(){
		if(isAllkill){
			GetComponent<BoxCollider2D>().enabled = true;
		}else{
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}

}
