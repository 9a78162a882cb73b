/*
 * Drives one arena HUD slot bound to a fighter. The hero slot shows HP, three anger bands and the
 * skill-ready effect. The pet slot shows the pet icon, its cooldown and its ready effect. Clicks
 * go to the fighter's skill or pet-skill release once the match has begun and the matching ready
 * flag is set. Initialize must run first; until then Update does nothing.
 */
using UnityEngine;

public class ArenaIconController : MonoBehaviour
{
    /// <summary>
    /// Selects hero (true) or pet (false) behaviour for this slot.
    /// </summary>
    bool isPlayer;

    public string playerSkillEffectName;
    public string petSkillEffectName;
    public UIButton button;
    public UISlider hpSkider;
    public UISlider firstAnger;
    public UISprite heroIcon;
    public UISlider secondAnger;
    public UISlider thirdlyAnger;
    public UILabel skillName;
    public GameObject dieStateMask;
    public UILabel equipStateText;
    public UISprite petBG;
    public UILabel cdLabel;

    ArenaFightController controller;
    /// <summary>
    /// Set the first time an icon is applied, so the sprite lookups run only once.
    /// </summary>
    bool isSetIcon;
    GameObject playerSkillEffect;
    GameObject petSkillEffect;

    public void Initialize(ArenaFightController controller, bool isplayer)
    {
        this.controller = controller;
        dieStateMask.gameObject.SetActive(false);
        isPlayer = isplayer;
        button.onClick.Add(new EventDelegate(OnClick));
        // "[num]" in the effect name is replaced by the fighter's Profession, giving one effect
        // per profession.
        playerSkillEffect = Singleton<EffectManager>.instance.Get(playerSkillEffectName.Replace("[num]", controller.selfController.Profession.ToString()), Vector3.zero);
        petSkillEffect = Singleton<EffectManager>.instance.Get(petSkillEffectName, Vector3.zero);
        // Effects are parented to the slot and stay hidden until the matching ready flag is set.
        if (playerSkillEffect)
        {
            playerSkillEffect.transform.parent = transform;
            playerSkillEffect.transform.localPosition = Vector3.zero;
            playerSkillEffect.gameObject.SetActive(false);
        }
        if (petSkillEffect)
        {
            petSkillEffect.transform.parent = transform;
            petSkillEffect.transform.localPosition = Vector3.zero;
            petSkillEffect.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        if (controller == null)
            return;

        if (controller.selfController == null || controller.manager == null)
            return;

        // Clicks made before the intro camera finishes are ignored.
        if (!controller.manager.isBegin)
            return;

        ioo.audioManager.PlayShort("SystemSound_ClickButton", false, false);
        if (isPlayer)
        {
            if (controller.canReleaseSkill)
                controller.ReleaseSkill();
        }
        else
        {
            if (controller.canReleasePetSkill)
                controller.ReleasePetSkill();
        }
    }

    void Update()
    {
        if (!controller)
            return;

        if (controller.selfController == null || controller.manager == null)
            return;

        if (isPlayer)
        {
            SetPlayer();
        }
        else
        {
            SetPet();
        }
    }

    private void SetPlayer()
    {
        // A dead fighter or a finished match blanks the slot and shows the death mask.
        if (controller.selfController.state == (int)StateMachine.State.Die || controller.manager.gameOver)
        {
            dieStateMask.gameObject.SetActive(true);
            hpSkider.value = 0;
            skillName.text = string.Empty;
            firstAnger.value = 0;
            secondAnger.value = 0;
            thirdlyAnger.value = 0;
            if (playerSkillEffect) playerSkillEffect.SetActive(false);
        }
        else
        {
            //设置图标
            if (!isSetIcon)
            {
                // For example, Profession 3 gives the sprite "A03_head".
                heroIcon.spriteName = "A0" + controller.selfController.Profession + "_head";
                isSetIcon = true;
            }
            if (controller.canReleaseSkill)
            {
                if (playerSkillEffect) playerSkillEffect.SetActive(true);
            }
            else
            {
                if (playerSkillEffect) playerSkillEffect.SetActive(false);
            }
            // Eases the bar toward the HP fraction; at 60 fps each frame closes about one sixth of
            // the remaining gap.
            hpSkider.value = Mathf.Lerp(hpSkider.value, (controller.selfController.heroData.curHp / (float)controller.selfController.heroData.hpmax), Time.deltaTime * 10);

            // Bands follow the anger thresholds: with angerMin 100, angerMid 200 and curAnger 150,
            // the second band is shown. Each bar holds curAnger over curAngerMax, and only the
            // current band's bar is updated.
            if (controller.selfController.heroData.curAnger <= controller.selfController.heroData.angerMin)
            {
                skillName.text = "奧義一段";
                firstAnger.value = controller.selfController.heroData.curAnger / (float)controller.selfController.heroData.curAngerMax;
            }
            else if (controller.selfController.heroData.curAnger <= controller.selfController.heroData.angerMid)
            {
                skillName.text = "奧義二段";
                secondAnger.value = controller.selfController.heroData.curAnger / (float)controller.selfController.heroData.curAngerMax;
            }
            else if (controller.selfController.heroData.curAnger <= controller.selfController.heroData.angerMax)
            {
                skillName.text = "奧義三段";
                thirdlyAnger.value = controller.selfController.heroData.curAnger / (float)controller.selfController.heroData.curAngerMax;
            }
        }
    }

    private void SetPet()
    {
        // Without a pet, the equip hint stays shown and nothing else updates.
        if (controller.selfController.curOwnerPet == null)
        {
            equipStateText.gameObject.SetActive(true);
            return;
        }
        if (controller.selfController.state == (int)StateMachine.State.Die || controller.manager.gameOver)
        {
            dieStateMask.gameObject.SetActive(true);
            cdLabel.gameObject.SetActive(false);
        }
        else
        {
            float cdcur = controller.cd[ArenaFightState.ArenaPetSkill].CurrentCD;
            if (cdcur <= 0)
            {
                if (cdLabel.gameObject.activeSelf)
                    cdLabel.gameObject.SetActive(false);
            }
            else
            {
                if (!cdLabel.gameObject.activeSelf)
                    cdLabel.gameObject.SetActive(true);
                // The "s" is a literal in the number format, so 3.7 seconds shows as "3s".
                cdLabel.text = ((int)cdcur).ToString("0s");
            }
            if (controller.canReleasePetSkill)
            {
                if (petSkillEffect) petSkillEffect.gameObject.SetActive(true);
            }
            else
            {
                if (petSkillEffect) petSkillEffect.gameObject.SetActive(false);
            }

            if (!isSetIcon)
            {
                // The pet icon comes from the item table entry for the pet's proto ID.
                int itemID = controller.selfController.curOwnerPet.GetPetProto.id;
                ProtoItemInfo itemInfo = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(itemID);
                petBG.atlas = Singleton<UIManager>.instance.GetAtlasResource(itemInfo.atlas);
                petBG.spriteName = itemInfo.icon;
                //宠物设置
                equipStateText.gameObject.SetActive(false);
                isSetIcon = true;
            }
        }
    }
}
