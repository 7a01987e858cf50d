/*
 * Runs passenger boarding after the bus parks. ParkOK stores the stop's path, the first passenger
 * walks at 0.6 s and 1.5 s, and each next passenger follows every 2 s. Once every passenger is
 * inactive, the object destroys itself and posts BusPeopleGoInOver.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class BusParkMission : MonoBehaviour {

	public List<DancePeople> list;
	public BusRoadInfo info;
	int nowindex;
	void Start () {
		Invoke ("Init",0.1f);
	}
	void Init()
	{
		NotificationCenter.DefaultCenter.PostNotification(this,"GoodAdd");
	}
	void ParkOK(GameObject obj)
	{
		detect = true;
		info = obj.GetComponent<BusRoadInfo>();
		DOVirtual.DelayedCall (0.6f, SetGetReady, true);
		Invoke("Over",1.5f);
		// Zero scale hides this object while its scheduled calls keep running.
		transform.localScale = Vector3.zero;
	}
	void Over()
	{
		list[0].WalkToTarget(info.list,true);
		Invoke("NextPeople",2.0f);
	}
	void SetGetReady()
	{
		list[0].WalkToTarget(info.list,false);
	}
	void NextPeople()
	{
		nowindex++;
		if(nowindex<list.Count)
		{
			list[nowindex].WalkToTarget(info.list,true);
			Invoke("NextPeople",2.0f);
		}
	}
	bool detect;
	void Update()
	{
		if(!detect)
		{
			return;
		}
		for(int i =0;i<list.Count;i++)
		{
			if(list[i].gameObject.activeSelf)
			{
				return;
			}
		}
		Destroy(this.gameObject);
		UITween.HideTween ("OpenBusDoor");
		NotificationCenter.DefaultCenter.PostNotification(this,"BusPeopleGoInOver");
	}
}
