/*
 * On wake, places and shows an ad icon at 45/68 of screen height, so a height of 1136 gives 751.
 */
using UnityEngine;

public class Title : MonoBehaviour
{
		void Awake(){
				int h = Screen.height*45/68;
		
				
				ImobileIconController.createAdIcon(1234567899,8,0,h,0,0,0,0,false);
				ImobileIconController.setIconViewEnabled(1234567899,true);
		}
}
