/*
 * Quick arrow-switch overlay. The first Q press (or AutoSwitchArrow call) builds one icon per
 * BagCol.BowItemLists entry under gradTrans and puts a larger highlight child on the equipped
 * arrow. Each further press moves the highlight to the next entry, wrapping at the end. While
 * open, Update counts showtimer up; W jumps it to showtime. At showtime the icons slide together
 * and an empty selection is skipped to the next entry with stock. The choice is then equipped via
 * BagCol.SetNowId, all icons are destroyed and the list is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class AutoSwitch : MonoBehaviour {

	/// <summary>
	/// Set to the last instance that ran Awake, and used by other scripts to reach the switcher.
	/// </summary>
	public static AutoSwitch _instance;
	private int index;
	public Transform gradTrans;
	private List<bowspr> m_sprlist;
	public GameObject imagePafbe;
	public GridLayoutGroup gridgroup;
	public float showtime;
	private float showtimer;
	private bool isshow;

	private void Awake()
	{
		m_sprlist=new List<bowspr>();
		_instance=this;
	}

	/// <summary>
	/// index ends on the entry matching the player's current bow; if none matches, it keeps its
	/// previous value.
	/// </summary>
	private void Init()
	{
		for (var i = 0; i < BagCol._instance.BowItemLists.Length; i++)
		{
			bowspr sp;
			sp=new bowspr();
			sp._mes=BagCol._instance.BowItemLists[i];
			Bow_player mybow=BowDataCol._instance.GetBowInfo(sp._mes.m_id);
			Image m_img=Instantiate(imagePafbe).GetComponent<Image>();
			m_img.sprite=Resources.Load<Sprite>("BowSprite/"+mybow.bow_SprName);
			sp._spr=m_img;

			m_img.transform.SetParent(gradTrans);

			m_sprlist.Add(sp);
			if(BagCol._instance.BowItemLists[i].m_id==BagCol._instance._playerBow.m_id)
			{
				index=i;
			}
		}
		CreaBowspr(m_sprlist[index]);
	}

	public void AutoSwitchArrowStop()
	{
		showtimer=showtime;
	}

	public void AutoSwitchArrow()//打开
	{
		MussicCol._instance.PlayClipBtnClick(PlayerColax._instance.transform.position);

		// Each press restarts the auto-close countdown.
		showtimer=0;
		if(!isshow)
		{
			isshow=true;
			gridgroup.enabled=true;
			Init();
		}
		else
		{
			gridgroup.enabled=false;
			// Captured before index++ so the callback destroys the highlight that was shrinking,
			// not the new one.
			int tmpindex=index;
			
			(m_sprlist[index++]._spr.transform.GetChild(0).GetComponent<RectTransform>()).DOSizeDelta(new Vector2(100,100) ,0.1f).OnComplete(()=>
			{
				Destroy(m_sprlist[tmpindex]._spr.transform.GetChild(0).gameObject);
				// Wraps after the last entry: with 3 entries, index 2 increments to 3 and resets
				// to 0.
				index=(index>=m_sprlist.Count)?0:index;
				
				CreaBowspr(m_sprlist[index]);
			});
		}
	}

	void Update () {
		if(isshow)
		{
			showtimer+=Time.deltaTime;
			if(showtimer>=showtime)
			{

				gridgroup.enabled=false;
				isshow=false;
				
				Sequence seq=DOTween.Sequence();
				
				foreach (bowspr r in m_sprlist)
				{
					// Every other icon moves onto the selected icon's x over 1 s; these tweens are
					// not part of seq.
					if(r._mes.m_id!=m_sprlist[index]._mes.m_id)
					{
						r._spr.GetComponent<RectTransform>().DOAnchorPosX(m_sprlist[index]._spr.GetComponent<RectTransform>().anchoredPosition.x,1f);
					}
				}
				// seq holds only this callback, so it does not wait for the slides to finish.
				seq.AppendCallback(()=>
				{
					if(m_sprlist[index]._mes.m_num<=0)
					{
						Destroy(m_sprlist[index]._spr.transform.GetChild(0).gameObject);
						int savei=index;
						// Steps forward from the current index, wrapping to 0, and stops at the
						// first entry whose m_num is above 0. If none has stock, index is
						// unchanged.
						for (int i = 0; i <= m_sprlist.Count; i++) 
						{
							savei++;
							if(savei>=m_sprlist.Count)
							{
								savei=0;
							}
							if(m_sprlist[savei]._mes.m_num>0)
							{
								index=savei;
								break;
							}
						}
						CreaBowspr(m_sprlist[index]);
					}
					(m_sprlist[index]._spr.transform.GetChild(0).GetComponent<RectTransform>()).DOSizeDelta(new Vector2(300,300) ,0.6f).OnComplete(()=>
					{
						
						MussicCol._instance.PlayClipBtnClick(PlayerColax._instance.transform.position);
						// Equips the selection before the overlay is torn down. Afterwards
						// m_sprlist is empty, so the next Q press runs Init again.
						BagCol._instance.SetNowId(m_sprlist[index]._mes.m_id,m_sprlist[index]._mes.m_num);
						
						for (int i = 0; i < gradTrans.childCount; i++)
						{
							Destroy(gradTrans.GetChild(i).gameObject);
						}
						m_sprlist.Clear();
						isshow=false;
						showtimer=0;
					});
				});
				seq.Play();
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			AutoSwitchArrow();
		}
		else if(Input.GetKeyDown(KeyCode.W))
		{
			AutoSwitchArrowStop();
		}
	}

	/// <summary>
	/// The sprite and parent come from m_sprlist[index], not from the argument, so callers pass
	/// m_sprlist[index]. The argument is only moved to the last sibling so it draws on top.
	/// </summary>
	private void CreaBowspr(bowspr _tmspr)
	{
		Image m_img=Instantiate(imagePafbe).GetComponent<Image>();
		m_img.sprite=m_sprlist[index]._spr.sprite;
		m_img.transform.SetParent(m_sprlist[index]._spr.transform);
		m_img.transform.localPosition=Vector3.zero;
		m_img.GetComponent<RectTransform>().DOSizeDelta(new Vector2(150,150),0.4f);
		_tmspr._spr.transform.SetAsLastSibling();

		
	}
}
