/*
 * Single-player level list: Init clones a SingleModeObject for each scene whose modeId is
 * GameController.singleModeId and passes the scene id as both number and id, so scene 0 is
 * labelled 1. Show refreshes each entry's lock state and stars before the list is seen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class SingleModePanel : PanelBase
    {
        [SerializeField] private Button exitBtn;
        [SerializeField] private Transform singleModeObjectRoot;
        [SerializeField] private SingleModeObject singleModeObject;

        List<SingleModeObject> singleModeList = new List<SingleModeObject>();

        public void Init(List<SceneData> sceneDatas)
        {
            foreach (SceneData sceneData in sceneDatas)
            {
                if (sceneData.modeId == GameController.singleModeId)
                {
                    GameObject go = Instantiate(singleModeObject.gameObject, singleModeObjectRoot);
                    SingleModeObject cur_singleModeObject = go.GetComponent<SingleModeObject>();
                    cur_singleModeObject.Init(sceneData.id, sceneData.id);
                    singleModeList.Add(cur_singleModeObject);
                }
            }
            exitBtn.onClick.AddListener(OnExitBtnClick);
        }
        public override void Show()
        {
            base.Show();
            foreach (SingleModeObject cur_singleObj in singleModeList)
            {
                cur_singleObj.UpdateState();
            }
        }

        private void OnExitBtnClick()
        {
            // Returns to the top-level mode menu.
            UIManager.Instance.ShowModePanel();
            AudioController.Instance.PlayUIBtnSound();
        }
    }
}
