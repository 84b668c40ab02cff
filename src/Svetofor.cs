/*
 * Runs a traffic light whose Reg flag is read by cars, pedestrians and ToGreen triggers, and
 * recolors four shared materials to match. Mode One cycles on its own. Mode Two holds Reg true for
 * one countdown after Svet_Button sets Greens.
 */
using UnityEngine;

public class Svetofor : MonoBehaviour {

	public Material A_Red;
	public Material A_Green;
	public Material B_Red;
	public Material B_Green;

	public float TimeRed;

	public float TimeGreen;
	
	public float Timer;
	
	public bool Reg;
	
	[Space(10)]
	
	public float distation;
	
	public bool Greens;

	public bool One;
	
	public bool Two;
	
	void Start () {
		
		Timer = TimeRed + TimeGreen;
		
		Reg = false;
	}
	
	void Update () {
		
		if(One)
		{	
			if(Timer > 0)
			{	
				// Timer falls by 1 plus the frame time each frame. After each reset to 500
				// (TimeRed 300, TimeGreen 200), Reg stays true until Timer drops below 200, then
				// stays false until Timer reaches 0.
				Timer -= 1 + Time.deltaTime;
				
				if(Timer < TimeGreen)
				{
					Reg = false;
				}
			}
			else
			{	
				Timer = (TimeRed + TimeGreen);
				
				Reg = true;
			}
			
			if(Reg)
			{
				// Setting color on these shared materials recolors every renderer that uses them.
				A_Red.color = new Color32(255,0,0,255);
				A_Green.color = new Color32(0,0,0,255);
				
				B_Red.color = new Color32(0,0,0,255);
				B_Green.color = new Color32(0,255,0,255);
			}
			
			if(!Reg)
			{
				A_Red.color = new Color32(0,0,0,255);
				A_Green.color = new Color32(0,255,0,255);
				
				B_Red.color = new Color32(255,0,0,255);
				B_Green.color = new Color32(0,0,0,255);
			}
		}
		
		if(Two)
		{
			if(Greens)
			{
				Reg = true;
				
				Timer -= 1 + Time.deltaTime;
				
				if(Timer <= 0)
				{
					Reg = false;
					Timer = TimeRed + TimeGreen;
					Greens = false;
				}
			}
			
			if(Reg)
			{
				A_Red.color = new Color32(255,0,0,255);

				A_Green.color = new Color32(0,0,0,255);
				
				B_Red.color = new Color32(0,0,0,255);
				B_Green.color = new Color32(0,255,0,255);
			}
			
			if(!Reg)
			{
				A_Red.color = new Color32(0,0,0,255);
				A_Green.color = new Color32(0,255,0,255);
				
				B_Red.color = new Color32(255,0,0,255);
				B_Green.color = new Color32(0,0,0,255);
			}
		}
	}
}
