/*
 * Turns the sibling GuiScript, and with it the item slot drawing, off or on.
 */
using UnityEngine;

public class EnableDisableSlot : MonoBehaviour
{
	public void DisableSlot ()
	{
		GetComponent<GuiScript>().enabled=false;	
	}
	
	public void EnableSlot ()
	{
		GetComponent<GuiScript>().enabled=true;	
	}
}
