/*
 * Image-effect base for a camera. On Start it checks that image effects and render textures are
 * supported and disables itself if not. Subclasses call CheckShaderAndCreateMaterial to get a
 * material for their shader.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class Ixtanex_PostEffectsBase : MonoBehaviour
{
	public Ixtanex_PostEffectsBase ()
	{
	}

	protected void CheckResources () {
		if (!CheckSupport()) {
			NotSupported();
		}
	}

	protected bool CheckSupport () {
		if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures) {
			return false;
		}
		return true;
	}

	protected void NotSupported () {
		enabled = false;
	}

	void Start () {
		CheckResources();
	}

	void Update () {
	}

	/// <summary>
	/// Reuses the given material when it already uses this supported shader. Otherwise it builds a
	/// new unsaved material, or returns null for a null or unsupported shader.
	/// </summary>
	protected Material CheckShaderAndCreateMaterial (Shader shader, Material material) {
		if (null == shader)
			return null;
		
		if (shader.isSupported && material && material.shader == shader)
			return material;
		
		if (!shader.isSupported)
			return null;
		else {
			material = new Material (shader);
			material.hideFlags = HideFlags.DontSave;
			if (material)
				return material;
			else
				return null;
		}
	}
}
