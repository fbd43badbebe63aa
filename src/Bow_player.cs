/*
 * Plain data record for one arrow type, read through BowDataCol.GetBowInfo by the bag, arsenal and
 * switcher UIs.
 */
using UnityEngine;
using System.Collections.Generic;

//弓箭信息
public class Bow_player 
{
	public int m_id;
	public BowType m_BowType;
	public string StarefecctName;
	public string EndefecctName;
	/// <summary>
	/// Unit price: ArsenalUI multiplies it by the quantity bought.
	/// </summary>
	public int bow_Grade;
	public float bow_TakeeffectTime;
	public float bow_ContinuedTime;
	public float bow_Hurt;

	public float bow_maxHurt;
	public float bow_Speed;
	public string bow_Name;
	public string bow_SprName;
	public float bow_readtime;
	public float bow_aimat;
	public float bow_ShootData;
	public string hruntEffects;
	public float Endurance;
	public string audioname;
	public string audionamegx;
	/// <summary>
	/// Both lists start empty, so the UI loops that join them produce empty text when nothing has
	/// been added.
	/// </summary>
	public List<string> introducelist=new List<string>();//箭信息

	public List<string> additionalremark=new List<string>();//箭的额外功能信息

	public void SetGrade(int _grade)
	{
		bow_Grade=_grade;
	}
}
