/*
 * A menu icon that loads a scene when it is tapped or clicked, choosing the scene from its own
 * GameObject name.
 */
using UnityEngine;
using System;
using System.Threading;

public class MenuIconChoice : MonoBehaviour {
	/// <summary>
	/// Clip played through the main camera's AudioSource just before a scene loads; the camera
	/// needs that component.
	/// </summary>
	[SerializeField]
	public AudioClip audioClip;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Touch and mouse input both lead to the same setLevel call with this object's name.
	/// </summary>
	public void OnTouchExit()
	{
		setLevel(this.name);
	}
	
	public void OnMouseDown()
	{
		
		setLevel(this.name);
	}
	
	/// <summary>
	/// Matches the icon name exactly against a fixed list; a name not on the list loads nothing, so
	/// renaming an icon in the scene leaves it without effect.
	/// </summary>
	public void setLevel(String name)
	{
		print("set level: "+name);
		if(name=="ikona_ubranie")
		{
			changeLevel("scene1");
		}
		else if(name=="ikona_bilet")
		{
			changeLevel("scene3");
		}
		else if(name=="ikona_mapa_zoo")
		{
			changeLevel("scene4");
		}
		else if(name=="ikona_hipopotam")
		{
			changeLevel("scene5");
		}
		else if(name=="ikona_foka")
		{
			changeLevel("scene6");
		}
		else if(name=="ikona_plot")
		{
			changeLevel("scene7");
		}
		else if(name=="ikona_aparat")
		{
			changeLevel("scene8");
		}
		else if(name=="ikona_waz")
		{
			changeLevel("scene9");
		}
		else if(name=="ikona_panda_mleko")
		{
			changeLevel("scene10");
		}
		else if(name=="ikona_slon_woda")
		{
			changeLevel("scene11");
		}
		else if(name=="ikona_delfin")
		{
			changeLevel("scene12");
		}
		else if(name=="ikona_szympans")
		{
			changeLevel("scene13");
		}
		else if(name=="ikona_stodola")
		{
			changeLevel("scene14");
		}
		else if(name=="ikona_osiolek_jedzenie")
		{
			changeLevel("scene14_part2");
		}
		else if(name=="ikona_zebra")
		{
			changeLevel("scene15");
		}
		else if(name=="ikona_ryba")
		{
			changeLevel("scene16");
		}
		else if(name=="ikona_robak")
		{
			changeLevel("scene17");
		}		
		else if(name=="ikona_zolw")
		{
			changeLevel("scene18");
		}		
		else if(name=="ikona_kon")
		{
			changeLevel("scene19");
		}							
		else if(name=="ikona_melex")
		{
			changeLevel("scene20");
		}							
		else if(name=="ikona_brama")
		{
			changeLevel("scene21");
		}							
		else if(name=="ikona_lozko")
		{
			changeLevel("scene22");
		}							
		else if(name=="ikona_rateus")
		{
			changeLevel("scene_rateus");
		}	
		else if(name=="ikona_menu1")
		{
			changeLevel("scene_menu1");
		}	
		else if(name=="ikona_menu2")
		{
			changeLevel("scene_menu2");
		}
		
	}
	
	/// <summary>
	/// Starts the clip, then Thread.Sleep blocks the calling thread (Unity's main thread here) for
	/// 600 ms, freezing the frame before Application.LoadLevel replaces the scene.
	/// </summary>
	public void changeLevel(string name)
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(audioClip);
		Thread.Sleep(600);
		Application.LoadLevel(name);
	}
	
	
	
	
}
