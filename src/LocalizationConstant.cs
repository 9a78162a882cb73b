/*
 * Sets the attached UILabel's font to the "Font_Heiti" bitmap font and, when message is nonzero,
 * fills its text from the language table row with that id; nothing happens while the proto manager
 * is null.
 */
using UnityEngine;

public class LocalizationConstant : MonoBehaviour {
    public int message;
	// Use this for initialization
	void Start ()
    {
        UILabel label = transform.GetComponent<UILabel>();
        if (ioo.protoManager != null)
        {
            if (label != null)
            {
                label.bitmapFont = ioo.uiManager.GetFontResource("Font_Heiti");
            }
            if (message == 0)
                return;
            Protolanguage protolanguage = ioo.protoManager.ProtoLanguageMgrTable.get(message);
            if (null == label || protolanguage==null)
                return;
            label.text = protolanguage.character;
        } 
	}
}
