/*
 * Caps the frame rate at 60 and switches menus so that only currentMenu stays active.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {
	public GameObject[] all;
	public GameObject currentMenu;
	public void Awake()
	{
		Application.targetFrameRate = 60;
	}
	public void setSt(GameObject gbj)
	{
		if (currentMenu != null)
		currentMenu.SetActive(false);
		currentMenu = gbj;
		print (gbj.name);
		gbj.SetActive(true);
		
	}
	public void setAll()
	{
		foreach (GameObject i in all)
		{
			// A null currentMenu matches no entry, so every menu is deactivated.
			if (!i.Equals(currentMenu))
				i.SetActive(false);
			else
				i.SetActive(true);
		}
	}
}
