/*
 * Gives the skinned mesh one random texture from m_Textures at start, on its own material
 * instance.
 */
using UnityEngine;

public class RandHp : MonoBehaviour {
    public Texture[] m_Textures;
    public SkinnedMeshRenderer m_skenderer;
    // Use this for initialization
    void Start () {
        m_skenderer.material.mainTexture = m_Textures[Random.Range(0, m_Textures.Length)];
	}
}
