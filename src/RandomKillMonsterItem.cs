/*
 * Runs one reward card on the panel shown after a monster kill. SetItemInfo sets the card's look
 * from an item id: 1 picks a random amount from a table list, 2 and 3 show a blank label, 1001
 * shows the drop gold, and other ids show the item's icon and name. When panelFight.isHaveGetXg is
 * false, SetItemInfo also opens the card at once. Opening, by click or automatically, applies the
 * reward chosen by the public cardItemId field and counts the card in panelFight.currentCount. Ids
 * of 1000 and above other than 1001 wait for OnClickPutInBag, which checks bag weight first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomKillMonsterItem : MonoBehaviour
{
    public UISprite itemIcon;

    public UILabel itemName;

    public UILabel headCount;

    public TweenRotation openItem;

    public TweenRotation closeItem;

    public GameObject effectCard;

    public GameObject empty;

    public GameObject bagFullTip;

    public UILabel count;

    public GameObject greenTag;

    /// <summary>
    /// Id that the open and put-in-bag methods branch on; SetItemInfo takes its id as a parameter
    /// and never writes this field, so it must already hold the card's id before the card is
    /// opened.
    /// </summary>
    public int cardItemId;

    /// <summary>
    /// Amount the card grants: 1 by default, an entry of insValueList for id 1, or the drop gold
    /// for id 1001.
    /// </summary>
    public int cardCount;

    public GameObject closetBtn;

    public GameObject getRewardLabel;

    public GameObject haveNothing;

    public GameObject putInBag;

    public GameObject open;

    public GameObject close;

    public UILabel countLabel;

    public GameObject tip;

    public void SetItemInfo(int itemId)
    {
        this.cardCount = 1;
        Protorandom_equip protorandom_equip = Singleton<ProtoManager>.instance.ProtoRandom_EquipMgrTabel.get(1);
        if (itemId == 1)
        {
            // The integer Range overload leaves out its upper bound, so with three entries in the
            // list the index is 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, protorandom_equip.insValueList.Count);
            this.cardCount = protorandom_equip.insValueList[index];
            this.itemIcon.gameObject.SetActive(false);
            this.headCount.gameObject.SetActive(false);
            this.itemName.gameObject.SetActive(false);
            this.greenTag.SetActive(false);
            this.empty.SetActive(true);
            this.empty.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40155).character;
        }
        else if (itemId == 2 || itemId == 3)
        {
            this.itemIcon.gameObject.SetActive(false);
            this.headCount.gameObject.SetActive(false);
            this.itemName.gameObject.SetActive(false);
            this.empty.SetActive(true);
            this.empty.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40155).character;
            this.tip.SetActive(false);
        }
        else
        {
            this.empty.SetActive(false);
            this.headCount.gameObject.SetActive(true);
            this.itemName.gameObject.SetActive(true);
            ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);
            this.itemIcon.spriteName = protoitemMessage.iconName;
            this.itemName.text = protoitemMessage.name;
            this.itemIcon.gameObject.SetActive(true);
            this.headCount.gameObject.SetActive(false);
            if (itemId == 1001)
            {
                // Gold cards show the player's drop gold, truncated to an int.
                int goldNum = (int)ioo.dataManager.playerAttr.dropGoldNum;
                this.cardCount = goldNum;
                this.count.text = goldNum.ToString();
                this.greenTag.SetActive(true);
            }
            else if (protoitemMessage.itemType == 6)
            {
                this.greenTag.SetActive(true);
            }
            else
            {
                this.greenTag.SetActive(false);
            }
        }
        // When this flag is false, the card opens as soon as it is filled, using the path without
        // the flip animation or click sound.
        if (!Singleton<panelFight>.instance.isHaveGetXg)
        {
            this.OnClickOpenKillRevert();
        }
    }

    /// <summary>
    /// Same reward steps as OnClickOpenKill, minus the ShowOpen flip and the click sound. It also
    /// hides countLabel for ids below 1000 and leaves countLabel untouched for gold.
    /// </summary>
    public void OnClickOpenKillRevert()
    {
        this.effectCard.SetActive(true);
        // Disabling the collider keeps a second click from granting the reward again; ShowCollider
        // turns it back on.
        base.GetComponent<BoxCollider2D>().enabled = false;
        // Branch order: 1 passes the amount to SetInsValue, 1001 is gold, ids below 1000 show the
        // "nothing" text, and every remaining id is treated as a relic that must be put in the bag
        // by hand.
        if (this.cardItemId == 1)
        {
            Singleton<panelFight>.instance.SetInsValue(this.cardCount);
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            this.putInBag.SetActive(false);
            base.StartCoroutine(this.SetTween());
        }
        else if (this.cardItemId == 1001)
        {
            this.putInBag.SetActive(false);
            this.count.text = ((int)ioo.dataManager.playerAttr.dropGoldNum).ToString();
            this.cardCount = (int)ioo.dataManager.playerAttr.dropGoldNum;
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            base.StartCoroutine(this.SetTweenSuccess());
            // The bag receives ioo.dataManager.Gold converted to int, not the dropGoldNum shown on
            // the card.
            Singleton<BagManager>.instance.PutInBag(this.cardItemId, Convert.ToInt32(ioo.dataManager.Gold));
            // The check keeps 1001 in weaponIdList2 only once, however many gold cards are opened.
            if (!Singleton<panelFight>.instance.weaponIdList2.Contains(this.cardItemId))
            {
                Singleton<panelFight>.instance.weaponIdList2.Add(this.cardItemId);
            }
        }
        else if (this.cardItemId < 1000)
        {
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            this.countLabel.gameObject.SetActive(false);
            base.StartCoroutine(this.SetTween());
            this.tip.SetActive(false);
        }
        else
        {
            this.SetRelicNo(this.cardItemId);
            this.putInBag.SetActive(true);
        }
        // showClose compares this shared counter with CheckCount one second later.
        Singleton<panelFight>.instance.currentCount++;
        base.StartCoroutine(this.showClose());
    }

    public void OnClickOpenKill()
    {
        this.effectCard.SetActive(true);
        this.ShowOpen();
        base.GetComponent<BoxCollider2D>().enabled = false;
        if (this.cardItemId == 1)
        {
            Singleton<panelFight>.instance.SetInsValue(this.cardCount);
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            this.putInBag.SetActive(false);
            base.StartCoroutine(this.SetTween());
        }
        else if (this.cardItemId == 1001)
        {
            this.putInBag.SetActive(false);
            this.count.text = ((int)ioo.dataManager.playerAttr.dropGoldNum).ToString();
            this.cardCount = (int)ioo.dataManager.playerAttr.dropGoldNum;
            this.countLabel.text = ((int)ioo.dataManager.playerAttr.dropGoldNum).ToString();
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            base.StartCoroutine(this.SetTweenSuccess());
            Singleton<BagManager>.instance.PutInBag(this.cardItemId, Convert.ToInt32(ioo.dataManager.Gold));
            if (!Singleton<panelFight>.instance.weaponIdList2.Contains(this.cardItemId))
            {
                Singleton<panelFight>.instance.weaponIdList2.Add(this.cardItemId);
            }
        }
        else if (this.cardItemId < 1000)
        {
            this.tip.SetActive(false);
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
            base.StartCoroutine(this.SetTween());
        }
        else
        {
            this.SetRelicNo(this.cardItemId);
            this.putInBag.SetActive(true);
        }
        ioo.audioManager.PlayShort("Audio_UI_Count_Card_Click", false, false);
        Singleton<panelFight>.instance.currentCount++;
        base.StartCoroutine(this.showClose());
    }

    private void SetRelicNo(int itemid)
    {
        // Relic numbers are the id minus 6000, padded to three digits: 6007 gives "007", 6042
        // gives "042", and 6123 gives "123".
        int relicNo = itemid - 6000;
        if (relicNo < 10)
        {
            this.count.text = "00" + relicNo;
        }
        else if (relicNo >= 10 && relicNo < 100)
        {
            this.count.text = "0" + relicNo;
        }
        else
        {
            this.count.text = relicNo.ToString();
        }
    }

    /// <summary>
    /// Hides the closed face and starts the rotation tween on the open face.
    /// </summary>
    public void ShowOpen()
    {
        this.closeItem.gameObject.SetActive(false);
        this.openItem.enabled = true;
    }

    /// <summary>
    /// Shows the open face at once by switching objects, then turns its tween off and sets its
    /// rotation back to zero.
    /// </summary>
    public void ShowOpenRevert()
    {
        this.close.SetActive(false);
        this.open.SetActive(true);
        this.openItem.GetComponent<TweenRotation>().enabled = false;
        this.openItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    private IEnumerator showClose()
    {
        yield return new WaitForSeconds(1f);
        // Only the card whose opening makes currentCount reach CheckCount leaves the close button
        // visible.
        if (Singleton<panelFight>.instance.currentCount == Singleton<panelFight>.instance.CheckCount)
        {
            this.closetBtn.SetActive(true);
        }
        else
        {
            this.closetBtn.SetActive(false);
        }
        yield break;
    }

    private IEnumerator SetTween()
    {
        yield return new WaitForSeconds(0.5f);
        this.haveNothing.SetActive(true);
        ProtomonstorInfo protomonstorInfo = ioo.protoManager.ProtoMonstorInfoMgrTabel.get(Singleton<panelFight>.instance.monstorID);
        List<float> drop = new List<float>();
        // Scene 101012 reads the first-time drop list instead of the normal one.
        if (ioo.sceneManager.currentSceneId == 101012)
        {
            drop = protomonstorInfo.dropItems_first;
        }
        else
        {
            drop = protomonstorInfo.dropItems;
        }
        // The label text depends on which of drop[1] and drop[2] is zero. When neither is zero the
        // label keeps its existing text, and the list needs at least three entries.
        if (drop[1] == 0f)
        {
            this.haveNothing.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40181).character;
        }
        else if (drop[2] == 0f)
        {
            this.haveNothing.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40160).character;
        }
        TweenScale sclae = this.haveNothing.GetComponent<TweenScale>();
        sclae.enabled = true;
        yield break;
    }

    private IEnumerator SetTweenSuccess()
    {
        yield return new WaitForSeconds(0.1f);
        this.getRewardLabel.SetActive(true);
        TweenScale sclae = this.getRewardLabel.GetComponent<TweenScale>();
        sclae.enabled = true;
        yield break;
    }

    public void OnClickPutInBag()
    {
        ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(this.cardItemId);
        // Accepts when the supported weight plus the item's weight stays within the total from
        // GetAllBagWeight: 40 + 5 against 50 passes, 48 + 5 does not. On refusal the button stays
        // visible so the player can try again.
        if (PlayerAnimController.instance.bagSupportWeight + protoitemMessage.itemweight <= Singleton<BagManager>.instance.GetAllBagWeight())
        {
            this.putInBag.SetActive(false);
            ioo.audioManager.PlayShort("Audio_OpenBag", false, false);
	    this.getRewardLabel.gameObject.SetActive(true);
            // Relic cards always add a count of 1 to the bag.
            Singleton<BagManager>.instance.PutInBag(this.cardItemId, 1);
            Singleton<panelFight>.instance.DeletListItem(this.cardItemId);
        }
        else
        {
            this.putInBag.SetActive(true);
            ioo.audioManager.PlayShort("Audio_Bag_Full", false, false);
            this.bagFullTip.gameObject.SetActive(true);
        }
    }

    public void ShowCollider()
    {
        // Undoes the collider lock set when the card is opened, so the card can be clicked again.
        base.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
}
