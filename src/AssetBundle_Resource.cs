/*
 * Keeps loaded prefabs in one shared list keyed by name: the first instance to start becomes
 * _instance, AddPrefabs appends pairs, FindPrefabs searches by key, and DestoryResource empties
 * the list and destroys the holder.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using AssetBundles;
using System.Xml.Serialization;
public class AssetBundle_Resource : MonoBehaviour
{
    [Serializable]
    public struct Resource_prefabs
    {
        public GameObject obj;
        public string key;
    }

    /// <summary>
    /// Set by the first instance whose Start runs; later instances leave it unchanged.
    /// </summary>
    public static AssetBundle_Resource _instance;

    public List<Resource_prefabs> gamePrefabs;

    private GameObject find_obj;

    // Use this for initialization
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    //往运行池子里添加
    public void AddPrefabs(GameObject obj, string key)
    {
        Resource_prefabs entry = new Resource_prefabs();
        entry.obj = obj;
        entry.key = key;
        gamePrefabs.Add(entry);
    }

    //查找特定键的预制物
    public GameObject FindPrefabs(string key)
    {
        find_obj = null;
        // Scans in insertion order, so with duplicate keys the earliest added prefab is returned.
        foreach (Resource_prefabs entry in gamePrefabs)
        {
            if (entry.key == key)
            {
                find_obj = entry.obj;
                break;
            }
        }
        return find_obj;
    }

    //销毁容器里面的内容
    public void DestoryResource()
    {
        gamePrefabs.Clear();
        Destroy(_instance);
        Destroy(gameObject);
    }

}
