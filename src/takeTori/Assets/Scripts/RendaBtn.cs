/*
 * Counts clicks on the object named rendaBtn, found by a ray from UICamera through the mouse, and
 * logs the running total.
 */
using UnityEngine;

public class RendaBtn : MonoBehaviour {
	public Camera UICamera;
	
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	private int rendaCount;
	
	// Use this for initialization
	void Start ()
	{
		
		rendaCount=0;
	}
	
	// Update is called once per frame
	void Update ()
	{
			ray = UICamera.ScreenPointToRay (Input.mousePosition);
			
			if ((Physics.Raycast (ray, out hit, 100)) 
                && hit.transform.gameObject.name.Equals ("rendaBtn")
                && Input.GetMouseButtonDown (0)) {
				rendaCount ++;
				Debug.Log("renda : "+rendaCount);
			}
	}
}
