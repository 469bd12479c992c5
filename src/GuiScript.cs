/*
 * Draws the item slot texture centred horizontally, with its bottom edge pixelHeight above the
 * bottom of the screen, scaled by itemSlotScale. The stone texture is drawn on top when ItemSlot
 * is tagged "PickupStone". The rects are built in Start and rebuilt in OnGUI whenever
 * itemSlotScale differs from the last scale used.
 */
using UnityEngine;

public class GuiScript : MonoBehaviour
{
	public Texture2D itemSlotTexture;
	public Texture2D stoneTexture;
	public float itemSlotScale;
	public GameObject ItemSlot;
	private Rect texRect;
	private Rect stoneRect;
	private float tempSlotScale;
	public int  pixelHeight=50;


	// Use this for initialization
	void Start ()
	{
		tempSlotScale=itemSlotScale;
		// Without a slot texture OnGUI only logs, so there are no rects to build.
		if(itemSlotTexture==null)
		{
			return;
		}

		// For example, a 128-pixel-wide texture at scale 0.5 on a 1920-pixel screen is 64 pixels
		// wide and starts at x = (1920 - 64) / 2 = 928.
		texRect=new Rect((Screen.width-itemSlotTexture.width*itemSlotScale)/2,Screen.height-itemSlotTexture.height*itemSlotScale-pixelHeight,itemSlotTexture.width*itemSlotScale,itemSlotTexture.height*itemSlotScale);

		stoneRect=new Rect((Screen.width-stoneTexture.width*itemSlotScale)/2,Screen.height-stoneTexture.height*itemSlotScale-pixelHeight,stoneTexture.width*itemSlotScale,stoneTexture.height*itemSlotScale);

	}

	void OnGUI()
	{
		if(itemSlotScale!=tempSlotScale && itemSlotTexture!=null)
		{
			tempSlotScale=itemSlotScale;
			texRect=new Rect((Screen.width-itemSlotTexture.width*itemSlotScale)/2,Screen.height-itemSlotTexture.height*itemSlotScale-pixelHeight,itemSlotTexture.width*itemSlotScale,itemSlotTexture.height*itemSlotScale);
			
			stoneRect=new Rect((Screen.width-stoneTexture.width*itemSlotScale)/2,Screen.height-stoneTexture.height*itemSlotScale-pixelHeight,stoneTexture.width*itemSlotScale,stoneTexture.height*itemSlotScale);
		}

		if( itemSlotTexture != null ) 
		{
			GUI.DrawTexture(texRect, itemSlotTexture);

			if(ItemSlot != null && ItemSlot.tag == "PickupStone")
			{
				GUI.DrawTexture(stoneRect, stoneTexture);
			}
		}
		else
		{
			Debug.Log ("No item slot texture set!");
		}
	}
}
