/*
 * On start, shows a random loading tip and a random loading image. Tip ids start from 91000 when
 * roleTypeId is 1 and from 92000 otherwise.
 */
using UnityEngine;

public class panelChangeSeceKB : MonoBehaviour {

    public UILabel tipLabel;

    public UITexture loadingImg;
    private System.Collections.Generic.List<string> loadingImagList = new System.Collections.Generic.List<string>()
    {
        "Loading1",
        "Loading2",
        "Loading3",
        "loading4"
    };
	
	void Start () {
        // Random.Range with int bounds excludes the maximum, giving 1 to 50; for example, role 1
        // and roll 7 give tip 91007.
        int randkb = UnityEngine.Random.Range(1,51);///随机数1~50
        int kbid = 0;
        if (Singleton<UnitManager>.instance.roleTypeId == 1)//高赛尔
        {
            kbid = 91000 + randkb;
        }
        else
        {
            kbid = 92000 + randkb;
        }

	
        string str = ioo.uiManager.SetNewLine(ioo.protoManager.ProtoLanguageKBMgrTabel.get(kbid).character);

        tipLabel.text = str;
        // Picks index 0 to 3 of the four image names.
        int index = UnityEngine.Random.Range(0,loadingImagList.Count);
        string imageName = loadingImagList[index];


        Debug.LogWarning("loading图片名称--------------"+imageName);
        loadingImg.mainTexture = (Texture)Singleton<ResourceManager>.instance.AddAssetOnMainThread(imageName, AssetType.Textures, AssetExtension.png).mainAsset;
    }
	
	void Update () {
		
	}
}
