/*
 * On Start, fills this object's UITexture and UISprite from ImageName. When isLocal is set it uses
 * local resources; otherwise it looks the resources up by name through the UI manager.
 */
using UnityEngine;

public class AutoSetAtlas : MonoBehaviour {
    public bool isLocal=false;

    public string AtlasName = string.Empty;
    public string ImageName = string.Empty;
	// Use this for initialization
	void Start () {
        UITexture texFan = transform.GetComponent<UITexture>();
        if (texFan != null)
        {
            Texture tex = null;
            if (isLocal)
            {
                tex = ioo.uiManager.GetLocalTextureResource(ImageName);
            }
            else
            {
                tex = ioo.uiManager.GetEffectTextureResource(ImageName);
            }

                // The existing texture is kept when the lookup returns nothing.
                if(tex)
            texFan.mainTexture = tex;
        }

        UISprite spFan = transform.GetComponent<UISprite>();
        if (spFan)
        {
            UIAtlas atlas = null;
            if (isLocal)
            {
                atlas = Resources.Load<UIAtlas>("UI/UILocal/Atlas_Local");
            }
            else
            {
                atlas = ioo.uiManager.GetAtlasResource(AtlasName);
            }
            // Unlike the texture, the atlas is assigned even when the lookup returns null.
            spFan.atlas = atlas;
            spFan.spriteName = ImageName;
        }

	}
	
}
