/*
 * Lowers the render resolution on screens larger than a 960x640 design size while keeping the
 * screen's aspect ratio.
 */
using UnityEngine;

public class AndroidSurfaceViewChange : MonoBehaviour 
{

    int scaleWidth = 0;
    int scaleHeight = 0;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
	
	void OnGUI()
	{
	}

    /// 设备分辨率大于960x640时缩放屏幕适配
    public void setDesignContentScale()
    {
        // Computed only while nothing is stored. For a 1920x1080 screen, 1.5 < 1.778, so width =
        // floor(640 * 1.778) = 1137, and scale 1137/1920 < 1 stores 1137x640. Screens no larger
        // than the design give scale >= 1, store nothing and are not resized.
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            int w = Screen.currentResolution.width;
            int h = Screen.currentResolution.height;
            int width = 960;
            int height = 640;
            float ratio = (float)width / (float)height;
            //屏幕宽高比
            float ratio2 = (float)w / (float)h;
            if (ratio < ratio2)
            {
                width = Mathf.FloorToInt(height * ratio2);
            }
            else if (ratio > ratio2)
            {
                height = Mathf.FloorToInt(width / ratio2);
            }
            float scale = (float)width / (float)w;
            if (scale < 1)
            {
                scaleWidth = width;
                scaleHeight = height;
            }

        }
        if (scaleWidth > 0 && scaleHeight > 0)
        {

            // Flips the parity of the stored width, so 1137 becomes 1136 for SetResolution.
            // Because the stored value changes, the next call flips it back to 1137.
            if (scaleWidth % 2 == 0)
            {
                scaleWidth++;
            }
            else
            {
                scaleWidth--;
            }
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }
    }

    void OnApplicationPause(bool paused)
    {
    }
}
