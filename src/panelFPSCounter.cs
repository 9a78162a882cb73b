/*
 * Counts frames and, every UpdateInterval seconds of real time, writes the whole-number average
 * frame rate to TargetLabel.
 */
using UnityEngine;

public class panelFPSCounter : MonoBehaviour
{
	public UILabel TargetLabel;
	
	public float UpdateInterval = 0.5f;
	
	private float _lastInterval;
	
	private int _frames = 0;
	
	private float _fps = 0.0f;
	
	void Start()
	{
		_lastInterval = Time.realtimeSinceStartup;
		_frames = 0;
	}
	
	void Update()
	{
		++_frames;
		
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > _lastInterval + UpdateInterval)
		{
			// For example, 31 frames over 0.52 s gives 59.6, which is shown as 59 because the cast
			// truncates.
			_fps = (float)_frames / (timeNow - _lastInterval);
			
			int iFPS = (int)_fps;
			
			TargetLabel.text = string.Format( "{0:D}", iFPS);
			
			_frames = 0;
			_lastInterval = timeNow;
		}
	}
}
