/*
 * Shows the current level's star conditions and animates stars as they are earned. InitCondition
 * hides every star and writes one line per level condition into the matching text, localized for
 * English or Chinese, then resets each text's animator and color. UpdateStar later lights stars in
 * order with a timed animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ShootingRace
{
    public class SingleConditionObject : MonoBehaviour
    {
        [SerializeField]
        Text[] conditionTexts;
        [SerializeField]
        GameObject[] stars;
        [SerializeField]
        float starEffectTime;
        [SerializeField]
        Color completeTextColor;

        public void InitCondition()
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(false);
            }
            LevelCondition levelCondition = GameController.Instance.GetLevelCondition();
            // Assumes conditionTexts has at least as many entries as the level has conditions. A
            // "hit" condition describes only its first target hit.
            for (int i = 0; i < levelCondition.levels.Count; i++)
            {
                if (levelCondition.levels[i].calcType == "score")
                {
                    if (ArCher_PlayerState.Instance.Language == "English")
                    {
                        conditionTexts[i].text = String.Format("{0}star：Get {1}score\n", levelCondition.levels[i].level, levelCondition.levels[i].score);
                    }
                    else if (ArCher_PlayerState.Instance.Language == "Chinese")
                    {
                        conditionTexts[i].text = String.Format("{0}星：获得得分{1}\n", levelCondition.levels[i].level, levelCondition.levels[i].score);
                    }

                }
                else if (levelCondition.levels[i].calcType == "hit")
                {
                    if (ArCher_PlayerState.Instance.Language == "English")
                    {
                        conditionTexts[i].text = String.Format("{0}star：Hit{1}ring{2}times\n", levelCondition.levels[i].level, levelCondition.levels[i].targetHits[0].ringNum, levelCondition.levels[i].targetHits[0].hitTime);
                    }
                    else if (ArCher_PlayerState.Instance.Language == "Chinese")
                    {
                        conditionTexts[i].text = String.Format("{0}星：击中{1}环{2}次\n", levelCondition.levels[i].level, levelCondition.levels[i].targetHits[0].ringNum, levelCondition.levels[i].targetHits[0].hitTime);
                    }
                }
                // The animator is disabled and the color reset so texts lit in an earlier run
                // start plain again.
                conditionTexts[i].GetComponent<Animator>().enabled = false;
                conditionTexts[i].color = Color.white;
            }
        }

        public void UpdateStar(int level)
        {
            // The string-based StartCoroutine passes the single level argument, and the string
            // must match the coroutine's name.
            StartCoroutine("UpdateStar_", level);
        }

        IEnumerator UpdateStar_(int level)
        {
            // Always starts from star 0, so lighting three stars after one replays the first. With
            // starEffectTime 0.5, reaching level 3 takes 3 seconds.
            for (int i = 0; i < level; i++)
            {
                stars[i].SetActive(true);
                conditionTexts[i].GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(starEffectTime);
                conditionTexts[i].color = completeTextColor;
                yield return new WaitForSeconds(starEffectTime);
            }
        }
    }
}
