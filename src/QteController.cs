/*
 * Runs a timing check: a pointer swings between -90 and +90 degrees while coloured arcs, one per
 * model, mark angle ranges. Start builds a filled radial sprite for each model and starts the
 * swing, and each Update advances it at a speed read from skill values for the current role. A
 * click on the button stops the pointer and checks its angle against the models in list order. A
 * hit fires that model's event and flashes its arc; a miss fires failedEvent and flashes the
 * background. Either flash ends by deactivating this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QteController : MonoBehaviour {

	/// <summary>
	/// Each model's start and end angles are in the 0 to 180 scale that CheckQte computes.
	/// </summary>
	public List<QteControllerModle> qteList = new List<QteControllerModle>();

	public GameObject m_qte_pointer;
	public GameObject m_qte_button;

	public float speed = 1f;
	public string failedEvent = string.Empty;
	public UISprite bg;
	public AnimationCurve flashCurv;
	public Color failedColor;

	Quaternion curRot = Quaternion.identity;

	void Start () {
		InitializeQte();
		BeginQte();
	}

	public void InitializeQte(){
		timer = 0f;
		for(int i = 0 ; i < qteList.Count ; i++){
			CreateQute(qteList[i]);
		}

		// Skipped when the button already has a listener, so a second InitializeQte call doesn't
		// subscribe twice.
		if(m_qte_button && !m_qte_button.GetComponent<UIEventListener>()){
			UIEventListener.Get(m_qte_button).onClick += OnQteClick;
		}
	}

	void OnDestroy(){
		if(m_qte_button && m_qte_button.GetComponent<UIEventListener>()){
			UIEventListener.Get(m_qte_button).onClick -= OnQteClick;
		}

		RemoveQte();
	}

	void OnQteClick(GameObject go){
		StopQte();

		CheckQte();
	}

	/// <summary>
	/// eulerAngles.z is in 0 to 360, so the pointer's -90 to 90 appears as 0 to 90 or 270 to 360. z
	/// 0 gives 90, z 90 gives 0, z 270 (that is -90) gives 180, and z 300 gives 150. The first
	/// model whose range contains the value wins.
	/// </summary>
	public QteControllerModle CheckQte(){
		QteControllerModle ret = null;
		for(int i = 0 ; i < qteList.Count ; i++){
			float eulerRunOnZ = Mathf.Abs(curRot.eulerAngles.z <= 90f ? curRot.eulerAngles.z - 90f: curRot.eulerAngles.z - 90f - 360f);
			if(eulerRunOnZ >= qteList[i].startAngle && eulerRunOnZ <= qteList[i].endAngle){
				ret = qteList[i];
				if(!string.IsNullOrEmpty(qteList[i].sendEventName)){
					Singleton<EventSystemManager>.instance.ExcuteEvent(qteList[i].sendEventName);
				}
				StartCoroutine(Flash(QteControllerModle.GetSprite(ret).gameObject , ret.succesColor , ret.color));

				break;
			}
		}
		if(ret == null){
			Singleton<EventSystemManager>.instance.ExcuteEvent(failedEvent);
			StartCoroutine(Flash(bg.gameObject , failedColor , bg.color));
		}
		return ret;
	}

	/// <summary>
	/// Tweens the colour over one second along flashCurv, waits 1.1 seconds, restores the original
	/// colour, then deactivates the controller itself rather than obj.
	/// </summary>
	IEnumerator Flash(GameObject obj , Color col , Color src){
		TweenColor twcol = TweenColor.Begin(obj , 1f , col);
		twcol.animationCurve = flashCurv;
		
		yield return new WaitForSeconds(1.1f);
		obj.GetComponent<UISprite>().color = src;
		gameObject.SetActive(false);
	}

	public void SaveChangeQte(QteControllerModle modle){
		CreateQute(modle);
	}

	/// <summary>
	/// Removes only the first model with this id, then stops.
	/// </summary>
	public void RemoveQte(int id){
		for(int i = 0 ; i < qteList.Count ; i++){
			if(qteList[i] != null && qteList[i].id == id){
				qteList[i].Destroy();
				qteList.Remove(qteList[i]);
				break;
			}
		}
	}

	public void RemoveQte(){
		for(int i = 0 ; i < qteList.Count ; i++){
			if(qteList[i] != null){
				qteList[i].Destroy();
			}
		}
		qteList.Clear();
	}

	/// <summary>
	/// The id is one more than the id of the list's last entry, or 0 for an empty list;
	/// CreateSprite applies it only when the model has no sprite yet.
	/// </summary>
	void CreateQute(QteControllerModle modle){
		modle.CreateSprite(gameObject , qteList.Count == 0 ? 0 : qteList[qteList.Count - 1].id + 1);

		UISprite spr = QteControllerModle.GetSprite(modle);
		spr.depth = modle.deepth;
		spr.pivot = modle.pivot;
		spr.transform.localRotation = Quaternion.Euler(0f , 0f , -modle.startAngle);
		spr.type = UIBasicSprite.Type.Filled;
		spr.fillDirection = UIBasicSprite.FillDirection.Radial180;
		// Example: start 60 and end 120 give 60 / 180 ≈ 0.333, so the half-circle fill, rotated by
		// -60, covers 60 degrees.
		spr.fillAmount = (Mathf.Abs(modle.endAngle) - Mathf.Abs(modle.startAngle)) / 180f;
		spr.width = (int)modle.size.x;
		spr.height = (int)modle.size.y;
		spr.color = modle.color;
		spr.transform.localPosition = Vector3.zero;
	}

	bool begin = false;
	float timer = 0f;
	public void BeginQte(){
		begin = true;
		m_qte_pointer.transform.localRotation = Quaternion.identity;
		timer = 0f;
	}

	public void StopQte(){
		begin = false;
	}

	void Update () {
		if(!begin)
			return;

		if(!m_qte_pointer)
			return;

		// The pointer angle is 90 * sin(timer), so it swings from -90 to +90; one full swing takes
		// 2π of timer.
		curRot = Quaternion.Euler(0f , 0f , 90f * Mathf.Sin(timer));
		m_qte_pointer.transform.localRotation = curRot;

		float time = 0f;

		// Role 1 reads skill value 6 and falls back to 5; other roles read 34 and fall back to 33.
		// When both are 0, speed keeps its current value.
		if(Singleton<UnitManager>.instance.roleTypeId == 1){
			time = Singleton<DataManager>.instance.GetFloatSkillValue(6);
			time = time == 0f ? Singleton<DataManager>.instance.GetFloatSkillValue(5) : time;
		}else{
			time = Singleton<DataManager>.instance.GetFloatSkillValue(34);
			time = time == 0f ? Singleton<DataManager>.instance.GetFloatSkillValue(33) : time;
		}
		speed = time == 0f ? speed : time;

		timer += Time.deltaTime * speed;
	}
}

/// <summary>
/// Serializable, so qteList can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class QteControllerModle{
	public int			id;
	public Color		color;
	public float		startAngle;
	public float		endAngle;
	public UIAtlas		atlas;
	public UIWidget.Pivot pivot;
	public string		spriteName;
	public Vector2		size;
	public int			deepth;
	public string sendEventName;
	public Color succesColor = Color.white;

	UISprite sprite;
	/// <summary>
	/// Returns null for a null model.
	/// </summary>
	public static UISprite GetSprite(QteControllerModle modle){
		return modle != null ? modle.sprite : null;
	}

	/// <summary>
	/// Builds the sprite only once; later calls leave both the sprite and id unchanged.
	/// </summary>
	public void CreateSprite(GameObject parentObj , int id){
		if(sprite == null){
			this.id = id;
			sprite = NGUITools.AddSprite(parentObj , atlas , spriteName);
			sprite.name = "QTE_" + id;
		}
	}

	public void Destroy(){
		atlas = null;
		if(sprite != null)
			GameObject.Destroy(sprite.gameObject);
	}
}
