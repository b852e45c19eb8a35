/*
 * One material slot in the skill upgrade view, with two modes. SetMustGoodData fixes a required
 * good and shows its icon and held/needed count, coloured by isEnough. SetUpGoodListData makes the
 * slot selectable: it starts empty with a tip label and keeps the candidate list. SetUpGoodInfo
 * then fills the slot with a chosen good and takes upRadio from the matching candidate. On a
 * click, the selectable mode reports through UIElderSkillUP.UpGoodState: it clears a filled slot
 * and reports 1, or reports 2 on an empty one. The fixed mode shows the goods tip instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemElserSkillG : MonoBehaviour 
{
	bool bInit = false;

	int curGoodIndex 			= 0;
	UISprite sprIcon		= null;
	UISprite sprQuan	= null;

	bool CanChooseGood = false;
	UILabel labGoodNum 	= null;
	
	/// <summary>
	/// This stays 0 for a fixed slot. It is set only from a matching candidate's UpaDDStuffRatio.
	/// </summary>
	public int upRadio = 0;
	GameObject objUPStr 	= null;
	ElderUpGood mustGood = null;
	public bool isEnough = false; //标示是否足够数量
	List<ElderUpGood> elderUpG;

	void InitComponent()
	{
		if(bInit == true)
			return;
		bInit = true;
		
		objUPStr 				= transform.FindChild("_LabTip").gameObject;
		labGoodNum 		= transform.FindChild("Lab_N").GetComponent<UILabel>();
		sprIcon 		= transform.FindChild("SprIcon").GetComponent<UISprite>();
		sprQuan 	= transform.FindChild("sprQuan").GetComponent<UISprite>();
	}
	
	public void Hide()
	{
		//Hide显示
		gameObject.SetActive(false);
	}
	
	//设置强制的物品
	public void SetMustGoodData(ElderUpGood eug)
	{
		InitComponent();

		mustGood 		= eug;
		upRadio 		= 0;
		CanChooseGood 	= false;
		curGoodIndex 	= eug.GoodIndex;
		elderUpG = null;

		GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(curGoodIndex);

		// The icon and quality frame are hidden when the index has no GoodsData.
		sprIcon.enabled = data == null? false:true;
		sprQuan.enabled = data == null? false:true;
		
		if(data != null)
		{
			sprIcon.spriteName 		= data.IconName;
			Helper.SetGoodQualityName(sprQuan, data.Quality);
		}

		uint got = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(curGoodIndex);
		labGoodNum.text 				= got+"/"+eug.UpStuffCount;
		// For example, holding 3 of 5 shows "3/5" in red, and isEnough is false.
		isEnough = got >= eug.UpStuffCount;
		labGoodNum.color 				= isEnough?Color.green:Color.red;
		objUPStr.SetActive(false);

		gameObject.SetActive(true);
	}
	//设置可选择数据
	//只有可选择的物品才会有upRadio效果
	//设置可以选择的物品类表instance
	public void SetUpGoodListData(List<ElderUpGood> eug)
	{
		InitComponent();
		mustGood 		= null;
		elderUpG 		= eug;
		upRadio 		= 0;
		CanChooseGood 	= true;
		curGoodIndex 	= 0;
		sprIcon.enabled = false;
		isEnough 		= false;
		sprQuan.enabled = false;

		objUPStr.SetActive(true);
		labGoodNum.text = string.Empty;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Empties the selectable slot but keeps elderUpG, so another good can be chosen afterwards.
	/// </summary>
	void OutGood()
	{
		InitComponent();
		upRadio 					= 0;
		curGoodIndex 				= 0;
		sprIcon.enabled 			= false;
		sprQuan.enabled 			= false;
		isEnough 					= false;

		//显示
		objUPStr.SetActive(true);
		curGoodIndex = 0;

		labGoodNum.text = string.Empty;
	}
	
	//设置物品数据，设置完以后显示出可以局冠
	public void SetUpGoodInfo(int goodIndex)
	{
		InitComponent();

		//显示
		objUPStr.SetActive(false);
		
		GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex);
		sprIcon.enabled 	= data == null? false:true;
		sprQuan.enabled 	= data == null? false:true;

		curGoodIndex = goodIndex;

		if(data != null)
		{
			sprIcon.spriteName 					= data.IconName;
			Helper.SetGoodQualityName(sprQuan, data.Quality);
		}


		
		// Reads the list set by SetUpGoodListData. If goodIndex matches no candidate, upRadio and
		// the count label keep their earlier values.
		for(int i = 0 ; i < elderUpG.Count ; i++)
		{
			if(goodIndex == elderUpG[i].GoodIndex)
			{
				upRadio = elderUpG[i].UpaDDStuffRatio;
				labGoodNum.text 				= UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(goodIndex)+"/"+elderUpG[i].UpStuffCount;
				labGoodNum.color 				= Color.white;
			}
		}
	}
	
	//显示物品的tip
	public void OnClick()
	{
		if(CanChooseGood == true && curGoodIndex != 0)
		{
			OutGood();
			UIElderSkillUP.UpGoodState = 1;
		}
		else if(CanChooseGood == true && curGoodIndex == 0)
		{
			UIElderSkillUP.UpGoodState = 2;
		}
		
		// A fixed slot only shows the tip of its good. It never reports a state.
		if(CanChooseGood == false && curGoodIndex > 0)
		{
			//显示该物品的tip
			GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(curGoodIndex);
			UnitySingleton<UIManager>.Instance.ShowGoodsTip(data, GoodsPosType.OtherDefault, null);
		}
	}
}
