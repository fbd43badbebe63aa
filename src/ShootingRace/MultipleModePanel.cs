/*
 * Lists the multiplayer modes and charges their entry cost. Init clones the ModeObject template
 * under modeRoot for each scene whose modeId equals GameController.multipleModeId. It labels each
 * clone for the current language and keys it by scene id. A click records that id and opens the
 * match panel only if CoinObject.Cost succeeds, and MatchPanelLogic reads the id back through
 * GetChosenId.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ShootingRace
{
    public class MultipleModePanel : PanelBase
    {
        [SerializeField] private Button exitBtn;
        [SerializeField] private Transform modeRoot;
        [SerializeField] private ModeObject modeObject;
        [SerializeField] private Sprite[] modeSprites;
        [SerializeField] private CoinObject coin;

        private Dictionary<int, ModeObject> modeObjects = new Dictionary<int, ModeObject>();
        private int chosenId;


        public void Init(List<SceneData> sceneDatas)
        {
            exitBtn.onClick.AddListener(OnExitBtnClick);
            foreach (SceneData sceneData in sceneDatas)
            {
                if (sceneData.modeId == GameController.multipleModeId)
                {
                    GameObject go = Instantiate(modeObject.gameObject, modeRoot);
                    ModeObject cur_modeObject = go.GetComponent<ModeObject>();
                    if (ArCher_PlayerState.Instance.Language == "English")
                    {
                        go.transform.Find("Text").GetComponent<Text>().text = "Ticket";
                    }
                    else if (ArCher_PlayerState.Instance.Language == "Chinese")
                    {
                        go.transform.Find("Text").GetComponent<Text>().text = "入场券：";
                    }
                    // Dictionary.Add throws on a repeated key, so scene ids in sceneDatas must be
                    // unique.
                    modeObjects.Add(sceneData.id, cur_modeObject);
                    // modeSpriteId indexes modeSprites and must lie within its length.
                    cur_modeObject.Init(sceneData.id, sceneData.cnName, sceneData.difficulty, sceneData.cost, modeSprites[sceneData.modeSpriteId], (id,cost) => { OnModeObjClick(id, cost); });
                }
            }
        }

        private void OnExitBtnClick()
        {
            UIManager.Instance.ShowModePanel();
            AudioController.Instance.PlayUIBtnSound();
        }

        private void OnModeObjClick(int id,int cost)
        {
            // The id is stored even when coins fall short, so GetChosenId returns the last clicked
            // entry, not the last paid one.
            chosenId = id;
            if (coin.Cost(cost))
            {
                UIManager.Instance.ShowMatchPanel();
                AudioController.Instance.PlayUIBtnSound();
            }
        }

        public void AddCoin(int add)
        {
            coin.Add(add);
        }

        public int GetChosenId()
        {
            return chosenId;
        }
    }
}
