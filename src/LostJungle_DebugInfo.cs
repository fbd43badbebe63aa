/*
 * Caps the frame rate at 30 and shows an FPS figure at the top centre. The figure is red below 20,
 * white below 25 and green otherwise.
 */
using UnityEngine;

public class LostJungle_DebugInfo : MonoBehaviour
{
	/// <summary>
	/// 上次刷新显示数据的时间点.
	/// </summary>
	private float m_lastUpdateShowTime;

	/// <summary>
	/// Per帧次数.
	/// </summary>
	private float m_frameUpdate;

	/// <summary>
	/// 当前FPS.
	/// </summary>
	private float m_FPS;

	/// <summary>
	/// 刷新显示的间隔时间.
	/// </summary>
	private float m_updateShowDeltaTime = 0.2f;


	private void Awake()
	{
		Application.targetFrameRate = 30;
	}

    //启动变量
	private void Start()
	{
		m_lastUpdateShowTime = Time.realtimeSinceStartup;
	}

    //更新时间
	private void Update()
	{
		m_frameUpdate++;
		if (Time.realtimeSinceStartup - m_lastUpdateShowTime >= m_updateShowDeltaTime)
		{
			// Frames counted since the last refresh are divided by the real elapsed time, at least
			// 0.2 s. For example, 6 frames over 0.2 s gives 30.0. Real time keeps the figure
			// independent of Time.timeScale.
			m_FPS = m_frameUpdate / (Time.realtimeSinceStartup - m_lastUpdateShowTime);
			m_frameUpdate = 0;
			m_lastUpdateShowTime = Time.realtimeSinceStartup;
		}
	}

	private void OnGUI()
	{
		if(m_FPS<20)
			GUI.skin.label.normal.textColor = Color.red;
		else if(m_FPS<25)
			GUI.skin.label.normal.textColor = Color.white;
		else
			GUI.skin.label.normal.textColor = Color.green;

		GUI.Label(new Rect(Screen.width / 2, 0, 100, 100), "fps: " + m_FPS.ToString("f1"));
	}
}
