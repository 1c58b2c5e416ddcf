/*
 * On wake, loads scene_main in the Windows web player and scene_title on every other platform.
 */
using System;
using UnityEngine;

[Serializable]
public class scene_replay : MonoBehaviour
{
	public scene_replay()
	{
	}
	public virtual void Awake()
	{
		if (Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			Application.LoadLevel("scene_main");
		}
		else
		{
			Application.LoadLevel("scene_title");
		}
	}
}
