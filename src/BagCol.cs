/*
 * Arrow bag for the player. BowItemLists holds an id and count per arrow type; counts are read
 * from UIMywarehouse at Start and written back on every change. The coin total Grade is stored
 * under warehouse id 0. The equipped arrow lives in _playerBow, bowNum and savebowId, and SetNowId
 * updates all three plus the stats text and PlayerColax's shooting parameters. Btn_TransState
 * opens a list of in-stock arrows and re-applies the saved choice on close; ShowBowItem and
 * BtnEnter preview and pick an entry. BowShootUpdate removes one arrow per shot.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Text;

/// <summary>
/// SubSet and AddSet apply no limits; BagCol clamps the amounts before calling them.
/// </summary>
[Serializable]
public class BowMes
{
	public int m_id;
	public int m_num;

	public void SubSet(int _num)
	{
		m_num-=_num;
	}
	public void AddSet(int _num)
	{
		m_num+=_num;
	}
	public void SetNum(int _num)
	{
		m_num=_num;
	}
}
public class BagCol : MonoBehaviour {

	public static BagCol _instance;
	
	private bool isShow;
	
	private bool isRun;
	
	public BowMes[] BowItemLists;

	/// <summary>
	/// Height of the open list: 100 per listed arrow, reset to 0 when the bag closes.
	/// </summary>
	private float xwide;

	public Bow_player _playerBow;

	private int bowNum;

	public Text textshow;

	public Image itemimage;

	public GameObject bowUIrect;

	public Text bowUItext;

	public BowItem bowitemPafbe;

	public Transform bowPos;

	/// <summary>
	/// Choice re-applied when the bag closes, while the tmpsave pair holds the entry being
	/// previewed.
	/// </summary>
	private int savebowId;

	private int savebownum;

	private int tmpsavebowid;

	private int tmpsavebownum;

	private PlayerColax playerax;

	private int Grade=0;

	private void SaveBowData(int _id,int _num)
	{
		savebowId=_id;
		savebownum=_num;
	}
	void Awake () {
		_instance=this;
	}

	/// <summary>
	/// Counts are refreshed from the warehouse and the first entry is chosen. If it is empty, the
	/// loop ends on the last entry with stock, so counts 0, 5, 3 select the third.
	/// </summary>
	void Start()
	{
		foreach (BowMes s in BowItemLists)
		{
			s.SetNum(Singleton<UIMywarehouse>._instance.TryIdNum(s.m_id));
		}

		savebowId=BowItemLists[0].m_id;
		savebownum=BowItemLists[0].m_num;
		if(savebownum<=0)
		{
			for (int i = 0; i < BowItemLists.Length; i++)
			{
				if(BowItemLists[i].m_num>0)
				{
					savebowId=BowItemLists[i].m_id;
					savebownum=BowItemLists[i].m_num;
				}
			}
		}
		SetNowId(savebowId,savebownum);
		// Needs an object tagged Player that carries PlayerColax.
		playerax=GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerColax>();
		playerax.SetShootParam(savebowId);
		Grade=Singleton<UIMywarehouse>._instance.TryIdNum(0);
		GrodeCol._instance.UpdateGradeShow();
	}
	public int GRADE
	{
		get{return Grade;}
	}
	
	/// <summary>
	/// Spends coins only when enough are held. With Grade 50, a cost of 80 returns false and leaves
	/// 50, while a cost of 30 leaves 20 and saves it.
	/// </summary>
	public bool GetConint(int _grade)
	{
		if(Grade<_grade)
		{
			return false;
		}
		Grade-=_grade;
		Singleton<UIMywarehouse>._instance.SetSaveMessage(0,_instance.GRADE);
		GrodeCol._instance.UpdateGradeShow();
		return true;
	}

	public bool AddConint(int _grade)
	{
		// Caps the total at 999999, refusing the whole amount rather than clamping: 999990 plus 20
		// is rejected.
		if(Grade+_grade>999999)
		{
			return false;
		}
		Grade+=_grade;
		Singleton<UIMywarehouse>._instance.SetSaveMessage(0,_instance.GRADE);
		GrodeCol._instance.UpdateGradeShow();
		return true;
	}
	
	public bool GetBagCoint(int _grade)
	{
		if(_grade<=Grade)
		{
			return true;
		}
		return false;
	}
	

	/// <summary>
	/// Only arrows with stock get a BowItem.
	/// </summary>
	private void InitBowItem()
	{
		foreach (BowMes bowMe in BowItemLists)
		{
			if(bowMe.m_num>0)
			{
				BowItem bowItem=Instantiate(bowitemPafbe);
				bowItem.transform.SetParent(bowPos);
				bowItem.SetId(bowMe.m_id,bowMe.m_num);
				xwide+=100;
			}
		}
	}

	/// <summary>
	/// 打开背包的按钮
	/// </summary>
	
	public void Btn_TransState() {
		if(!isShow)
		{
			if(!isRun)
			{
				if(_playerBow!=null)
				{
					// Records the current choice so that closing without picking restores it.
					SaveBowData(_playerBow.m_id,bowNum);
				}
				isRun=true;
				isShow=true;
				bowPos.gameObject.SetActive(true);
				InitBowItem();
				RectTransform rc=bowPos.GetComponent<RectTransform>();
				// Slides up by the list height plus 100: with 3 stocked arrows that is 400.
				rc.DOAnchorPosY(rc.anchoredPosition.y+xwide+100,0.5f).OnComplete(()=>
				{
					isRun=false;
				});
			}
		}
		else
		{
			if(!isRun)
			{
				BtnClose();
				isRun=true;
				isShow=false;
				RectTransform rc=bowPos.GetComponent<RectTransform>();
				
				// Tear-down waits for the slide: the saved choice is re-applied, xwide is reset
				// and every list item is destroyed.
				rc.DOAnchorPosY(rc.anchoredPosition.y-rc.sizeDelta.y-100,0.5f).OnComplete(()=>
				{   
					SetNowId(savebowId,savebownum);
					xwide=0;
					isRun=false;
					for (int i = 0; i < bowPos.childCount; i++)
					{
						Destroy(bowPos.GetChild(i).gameObject);
					}
					bowPos.gameObject.SetActive(false);
				});
			}
		}
	}

	public void SetNowId(int _id,int _num)
	{
		_playerBow=BowDataCol._instance.GetBowInfo(_id);
		// An unknown id leaves the current state untouched.
		if(_playerBow!=null)
		{
			bowNum=_num;
			savebowId=_id;
			updatenormshow();
			PlayerColax._instance.SetShootParam(savebowId);
		}
	}

	private void updatenormshow()
	{
		Bow_player mybow=BowDataCol._instance.GetBowInfo(savebowId);
		StringBuilder sb=new StringBuilder();
		sb.AppendFormat("<color=yellow>弓箭种类：{0}</color>\r\n",mybow.bow_Name);
		sb.AppendFormat("<color=red>伤害：{0}</color>\r\n",mybow.bow_Hurt);
		sb.AppendFormat("<color=white>射速：{0}</color>\r\n",mybow.bow_Speed);
		sb.AppendFormat("<color=red>剩余数量：{0}</color>\r\n",bowNum);

		textshow.text=sb.ToString();

		// Sprites load from Resources under BowSprite by the bow's sprite name.
		itemimage.sprite=Resources.Load<Sprite>("BowSprite/"+_playerBow.bow_SprName);
	}

	private void updatemesshow()
	{
		Bow_player mybow=BowDataCol._instance.GetBowInfo(tmpsavebowid);
		StringBuilder sb=new StringBuilder();
		sb.AppendFormat("<color=yellow>弓箭种类：{0}</color>  ",mybow.bow_Name);
		sb.AppendFormat("<color=red>伤害：{0}</color>  ",mybow.bow_Hurt);
		sb.AppendFormat("<color=white>射速：{0}</color>  ",mybow.bow_Speed);
		sb.AppendFormat("<color=red>剩余数量：{0}</color>\r\n",tmpsavebownum);
		string introduce=string.Empty;
		foreach (string intro in mybow.introducelist)
		{
			introduce+=intro+" ";
		}
		string repeatintro=string.Empty;
		foreach (string remark in mybow.additionalremark)
		{
			repeatintro+=remark+" ";
		}

		sb.AppendFormat("<color=white>说明：{0}</color>\r\n",introduce);
		sb.AppendFormat("<color=cyan>功能：{0}</color>",repeatintro);

		bowUItext.text=sb.ToString();
	}

	/// <summary>
	/// The stats text is filled only after the 0.5 s scale-in completes.
	/// </summary>
	public void ShowBowItem(Transform _rect,int _bowid,int _bownum)
	{
		bowUIrect.transform.position=_rect.position;
		bowUIrect.gameObject.SetActive(true);

		tmpsavebowid=_bowid;
		tmpsavebownum=_bownum;

		bowUIrect.GetComponent<RectTransform>().DOScale(new Vector3(1,1,1),0.5f).OnComplete(()=>
		{
			updatemesshow();
		});
	}

	//弓箭信息界面关闭
	public void BtnClose()
	{
		bowUIrect.GetComponent<RectTransform>().DOScale(new Vector3(0,0,0),0.5f).OnComplete(()=>
		{
			bowUIrect.SetActive(false);
		});
	}

	//使用这个弓箭按钮
	public void BtnEnter()
	{
		// The previewed arrow becomes the saved choice. Btn_TransState then closes the bag, and
		// its callback applies the choice through SetNowId.
		SaveBowData(tmpsavebowid,tmpsavebownum);
		playerax.SetShootParam(savebowId);
		_playerBow=BowDataCol._instance.GetBowInfo(savebowId);
		bowUIrect.GetComponent<RectTransform>().DOScale(new Vector3(0,0,0),0.5f).OnComplete(()=>
		{
			bowUIrect.SetActive(false);
			Btn_TransState();
		});
	}

	private void SubBowNum(int _bowid,int _bownum)
	{
		for (int i = 0; i < BowItemLists.Length; i++)
		{
			if(BowItemLists[i].m_id==_bowid)
			{
				// Never removes more than is held: 2 held minus 5 leaves 0.
				BowItemLists[i].SubSet(BowItemLists[i].m_num<_bownum?BowItemLists[i].m_num:_bownum);
				Singleton<UIMywarehouse>._instance.SetSaveMessage(BowItemLists[i].m_id,BowItemLists[i].m_num);
				bowNum=BowItemLists[i].m_num;
			    return;
			}
		}
	}

	public BowMes GetNowBow()
	{
		// Returns a new snapshot, so changing it does not affect the bag.
		return new BowMes{m_id=_playerBow.m_id,m_num=bowNum};
	}

	public void AddBowNum(int _bowid,int _bownum)
	{
		for (int i = 0; i < BowItemLists.Length; i++)
		{
			if(BowItemLists[i].m_id==_bowid)
			{
				// Tops up to at most 999: with 995 held, adding 10 adds only 4.
				BowItemLists[i].AddSet(_bownum+BowItemLists[i].m_num>999?999-BowItemLists[i].m_num:_bownum);
				Singleton<UIMywarehouse>._instance.SetSaveMessage(BowItemLists[i].m_id,BowItemLists[i].m_num);
				if(_playerBow.m_id==BowItemLists[i].m_id)
				{
					bowNum=BowItemLists[i].m_num;
				    updatenormshow();
				}
			    return;
			}
		}
	}

	/// <summary>
	/// Called per shot: removes one of the equipped arrow and refreshes the text.
	/// </summary>
	public void BowShootUpdate()
	{
		SubBowNum(_playerBow.m_id,1);
		updatenormshow();
	}
		
}
