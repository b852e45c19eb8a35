/*
 * Fills a fixed row of child goods slots from a list. Call InitMaxNum before the first SetData,
 * because Init reads the slot count and position type only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_swBags : MonoBehaviour {

	bool bInit;
	Item_swGoods[] swgoods;
	GoodsPosType thisGpt;
	public int MaxItemNum;

	public Item_swBags()
	{
		
	}
	
	void Init()
	{
		if(bInit)
		{
			return;
		}	
		bInit =true;

		swgoods = new Item_swGoods[MaxItemNum];
		for(int i=0; i<MaxItemNum; i++)
		{
			swgoods[i] = this.transform.FindChild("Item_swGoods"+(i+1)).GetComponent<Item_swGoods>();
			swgoods[i].InitPos(thisGpt, true);
		}
	
	}

	public void SetData(List<Goods> goodsList)
	{
		Init();

		for(int i=0; i<MaxItemNum; i++)
		{
			// With MaxItemNum 4 and three goods, slot 4 is emptied; goods beyond MaxItemNum are
			// not shown.
			if(i<goodsList.Count)
			{
				swgoods[i].SetData(goodsList[i]);
			}
			else
			{
				swgoods[i].SetEmpty();
			}
		}
		
		gameObject.SetActive(true);
	}

	public void InitMaxNum( int num, GoodsPosType gpt)
	{
		MaxItemNum = num;
		thisGpt = gpt;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}


}
