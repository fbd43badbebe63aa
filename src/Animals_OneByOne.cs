/*
 * Makes an Image blink: each frame its alpha falls by 0.05 until it reaches zero, then rises by
 * 0.05 back to 1, waits about 0.3 seconds through lightOver, and falls again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animals_OneByOne : MonoBehaviour
{
	public Image this_image;
	/// <summary>
	/// 文字透明度
	/// </summary>
	private float alphe_float = 1f;
	/// <summary>
	/// 是否施放的标识
	/// </summary>
	private bool isLight = false;
	void Update()
	{

		if (isLight)
		{

			alphe_float += 0.05f;
			if (alphe_float >= 1)
			{
				Invoke("lightOver", 0.3f);
			}
			
		}
		else
		{
			alphe_float -= 0.05f;
			if (alphe_float <= 0)
			{
				isLight = true;
			}
		}

		this_image.color=new Color(255,255,255, alphe_float);

	}


	void lightOver()
	{
		isLight = false;
	}
}
