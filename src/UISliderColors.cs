/*
 * Tints a sprite by a progress value in 0..1, read from a UIProgressBar or else from this object's
 * sprite fill amount. The value is spread over evenly spaced colors, and the sprite's alpha is
 * kept.
 */
using UnityEngine;

/// <summary>
/// Very simple script that fades the progress bar's sprite color depending on its current value.
/// </summary>

[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;
	public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

	UIProgressBar mBar;
	UIBasicSprite mSprite;

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		mSprite = GetComponent<UIBasicSprite>();
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;
		float val = (mBar != null) ? mBar.value : mSprite.fillAmount;

		// With three colors, value 0.75 becomes 1.5: index 1 and fraction 0.5, halfway from yellow
		// to green. Value 1 gives index 2, exact green, and a negative value keeps colors[0].
		val *= (colors.Length - 1);
		int index = Mathf.FloorToInt(val);

		Color c = colors[0];

		if (index >= 0)
		{
			if (index + 1 < colors.Length)
			{
				float f = val - index;
				c = Color.Lerp(colors[index], colors[index + 1], f);
			}
			else if (index < colors.Length) c = colors[index];
			else c = colors[colors.Length - 1];
		}

		c.a = sprite.color.a;
		sprite.color = c;
	}
}
