/*
 * Drives the Light's intensity from an animation curve for GraphTimeMultiplier seconds after each
 * enable, scaling the curve value by GraphIntensityMultiplier.
 */
using UnityEngine;

public class ExplosionsLightCurves : MonoBehaviour 
{
	//Prefab behavior with animation curve based light
	public AnimationCurve LightCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);//use the editor to configure
	public float GraphTimeMultiplier = 1f;//final time multiplier
	public float GraphIntensityMultiplier = 1f;//light intensity multiplier
	
	private bool canUpdate;//run update prefab
	private float startTime;
	private Light lightSource;
	//***
	void Awake()
	{
		lightSource = GetComponent<Light>();
		lightSource.intensity = LightCurve.Evaluate(0);//Set light curve
	}
	//***
	void OnEnable()
	{
		//Restart the effect after enable
		startTime = Time.time;
		canUpdate = true;
	}
	//***
	void Update()
	{
        //Run effect
        float time = Time.time - startTime;
		if(canUpdate)
		{
			//set light curve
			lightSource.intensity = LightCurve.Evaluate(time / GraphTimeMultiplier) * GraphIntensityMultiplier;
		}
        //Quit update
        if (time >= GraphTimeMultiplier) canUpdate = false;
	}
}
