/*
 * Sets up the current map at scene start. It reads the map id saved under "currentmapid", shows
 * the map name, spawns the map's hatch prefab, hides the cover image and starts the countdown on
 * special maps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DragonhatcherCol : Singleton<DragonhatcherCol> {

    public MapStruct info;
    public Image mimageshow;
    public Text mmmapnameshow;

    void Start () {
        MapEnvironmentCol();
    }

    //地图环境初始化
    void MapEnvironmentCol()
    {
        int mapid= PlayerPrefs.GetInt("currentmapid");
        info = Singleton<MapDataCol>._instance.GetMapInfo(mapid);
        if (info!=null)
        {
            mmmapnameshow.text = info.mapname;
            mimageshow.DOFade(1, 0).OnComplete(()=> {
                // Only the last digit of the id picks the prefab, so map 23 loads
                // HatchPafbe/Hatch_03.
                GameObject hatch = Resources.Load<GameObject>("HatchPafbe/Hatch_0"+ mapid%10);
                if(hatch!=null)
                    Instantiate(hatch);
                mimageshow.DOFade(0, 0).OnComplete(() => {
                    mimageshow.transform.DOScale(new Vector3(0, 0, 0), 0);
                    if(info.isspecial)
                    {
                        Singleton<CountdownUI>._instance.OpenCountdown(info.endtime);
                    }
                    });
            });
        }
    }
}
